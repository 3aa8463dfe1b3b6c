// The parts of the theme data set (typed DataSet "Data", schema http://veltenor.com/Data.xsd) that its other
// files use and do not hold: the data set itself, its tables, rows, relations and row events.
namespace C1.D2H.Gui.Themes {
    
    
    public partial class Data : global::System.Data.DataSet {
        /// <summary>
        /// Holds Name and Value text pairs with Name as the primary key, which lets FindByName look
        /// up one property.
        /// </summary>
        private PropertiesDataTable tableProperties;
        /// <summary>
        /// Holds rows with a single Predefined flag; the table has no key.
        /// </summary>
        private InternalDataTable tableInternal;
        /// <summary>
        /// Holds a body background colour with its use flag, an e-mail subject text and two long
        /// margins, with no key.
        /// </summary>
        private GlobalsDataTable tableGlobals;
        /// <summary>
        /// Has the same shape as Properties: Name and Value strings keyed by Name.
        /// </summary>
        private WindowsDataTable tableWindows;
        /// <summary>
        /// Holds Windows, Name, Caption and Value strings with no key; no relation ties its Windows
        /// column to the Windows table.
        /// </summary>
        private MessageDataTable tableMessage;
        /// <summary>
        /// Holds one layout row per Node, the primary key, with location, height and width and
        /// their types, alignment, scrolling, title and highlight settings.
        /// </summary>
        private LayoutDataTable tableLayout;
        /// <summary>
        /// Holds background settings per Node, the primary key: an inherit flag, colour and picture
        /// with their use flags, a repeat text, a body-only flag and a button colour.
        /// </summary>
        private BackgroundDataTable tableBackground;
        /// <summary>
        /// Holds command settings per Node, the primary key. Node is also the parent column that
        /// Button rows point to through their Name.
        /// </summary>
        private CommandDataTable tableCommand;
        /// <summary>
        /// Holds toolbars keyed by Name; ButtonsGroup rows refer to a toolbar by that Name in their
        /// Toolbar column.
        /// </summary>
        private ToolBarDataTable tableToolBar;
        /// <summary>
        /// Holds button groups keyed by Name, each naming its toolbar; Button rows refer to a group
        /// by that Name in their Group column.
        /// </summary>
        private ButtonsGroupDataTable tableButtonsGroup;
        /// <summary>
        /// Holds Name, Group and Order for each button. Name links to a Command's Node and Group to
        /// a ButtonsGroup's Name, and no column is unique.
        /// </summary>
        private ButtonDataTable tableButton;
        /// <summary>
        /// Holds string sets keyed by Name, each with an InheritName flag; StringValue rows point
        /// to a set through their Node column.
        /// </summary>
        private StringsDataTable tableStrings;
        /// <summary>
        /// Holds Node, Name and Value strings, where Node names the owning Strings row.
        /// </summary>
        private StringValueDataTable tableStringValue;
        /// <summary>
        /// Holds include positions keyed by an integer ID; IncludeFile rows refer to one through
        /// their Position column.
        /// </summary>
        private IncludeFilePositionsDataTable tableIncludeFilePositions;
        /// <summary>
        /// Holds Node, Position and File for each include file, where Position matches an
        /// IncludeFilePositions ID.
        /// </summary>
        private IncludeFileDataTable tableIncludeFile;
        /// <summary>
        /// Holds three layout flags and an integer Position for topic text, with no key.
        /// </summary>
        private TopicTextLayoutDataTable tableTopicTextLayout;
        /// <summary>
        /// Holds menu rows with Node, colour, font and border columns, and fields for typed row
        /// change events.
        /// </summary>
        private MenuDataTable tableMenu;
        /// <summary>
        /// Holds the highlight table, whose typed row events carry HighlightRow values.
        /// </summary>
        private HighlightDataTable tableHighlight;
        /// <summary>
        /// Holds breadcrumb settings: use flags, label and link separator texts, and a style and
        /// colour for each part.
        /// </summary>
        private BreadcrumbsDataTable tableBreadcrumbs;
        /// <summary>
        /// Holds the table that also reports row deletions through a typed deleting event.
        /// </summary>
        private AltPictureStringsDataTable tableAltPictureStrings;
        /// <summary>
        /// Holds Jump, Popup, ExpandingText and DropdownText captions, with no key.
        /// </summary>
        private HotSpotTitlesDataTable tableHotSpotTitles;
        /// <summary>
        /// Holds ten accessibility strings, most of them frame captions, with no key.
        /// </summary>
        private OtherAccessibilityStringsDataTable tableOtherAccessibilityStrings;
        /// <summary>
        /// FramePosition and the four tables below all hold Name and Value pairs without a key, so
        /// duplicate names are allowed; FramePosition and CommandStyle store Value as int and the
        /// other three as string.
        /// </summary>
        private FramePositionDataTable tableFramePosition;
        private SizeTypeDataTable tableSizeType;
        private AlignmentDataTable tableAlignment;
        private BackgroundRepeatDataTable tableBackgroundRepeat;
        private CommandStyleDataTable tableCommandStyle;
        /// <summary>
        /// Links ToolBar.Name to ButtonsGroup.Toolbar. Like the other four relations it is built
        /// without constraints, so a group may name a toolbar that has no row, and GetParentRow
        /// then returns null.
        /// </summary>
        private global::System.Data.DataRelation relationToolBarButtonsGroup;
        /// <summary>
        /// Links Command.Node to Button.Name: a button's Name is the Node of its command.
        /// </summary>
        private global::System.Data.DataRelation relationCommandButtons;
        /// <summary>
        /// Links ButtonsGroup.Name to Button.Group, so a group's buttons are the rows whose Group
        /// equals its Name.
        /// </summary>
        private global::System.Data.DataRelation relationButtonsGroupButtons;
        /// <summary>
        /// Links Strings.Name to StringValue.Node, so a string set's values are the rows whose Node
        /// equals its Name.
        /// </summary>
        private global::System.Data.DataRelation relationStringsStringValue;
        /// <summary>
        /// Links the integer IncludeFilePositions.ID to the integer IncludeFile.Position.
        /// </summary>
        private global::System.Data.DataRelation relationIncludeFilePositionsIncludeFile;
        /// <summary>
        /// Builds the whole schema between BeginInit and EndInit: every table with its columns and
        /// key constraints, then the five relations.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Data() {
            this.BeginInit();
            // Must run before any accessor is used, because until then every table and relation
            // field is null.
            this.InitClass();
            this.EndInit();
        }
        /// <summary>
        /// Returns the cached Properties table. InitClass sets the field, and InitVars rebinds it
        /// after Clone, leaving it null if the copy has no table of that name. Browsable(false)
        /// keeps it out of property grids, Content tells designers to serialize the table's
        /// contents, and DebuggerNonUserCode makes the debugger step over these members.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PropertiesDataTable Properties {
            get {
                return this.tableProperties;
            }
        }
        /// <summary>
        /// Returns the cached Internal table, which InitVars finds again by the name "Internal"
        /// after a Clone.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public InternalDataTable Internal {
            get {
                return this.tableInternal;
            }
        }
        /// <summary>
        /// Returns the cached Globals table; its rows expose the five columns through typed
        /// GlobalsRow properties.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public GlobalsDataTable Globals {
            get {
                return this.tableGlobals;
            }
        }
        /// <summary>
        /// Returns the cached Windows table, which supports FindByName because Name is its primary
        /// key.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public WindowsDataTable Windows {
            get {
                return this.tableWindows;
            }
        }
        /// <summary>
        /// Returns the cached Message table; it has no key, so several rows may share a Name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public MessageDataTable Message {
            get {
                return this.tableMessage;
            }
        }
        /// <summary>
        /// Returns the cached Layout table; FindByNode reaches the row for one node.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LayoutDataTable Layout {
            get {
                return this.tableLayout;
            }
        }
        /// <summary>
        /// Returns the cached Background table, also keyed by Node.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BackgroundDataTable Background {
            get {
                return this.tableBackground;
            }
        }
        /// <summary>
        /// Returns the cached Command table, the parent side of the CommandButtons relation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CommandDataTable Command {
            get {
                return this.tableCommand;
            }
        }
        /// <summary>
        /// Returns the cached ToolBar table, the parent side of ToolBarButtonsGroup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ToolBarDataTable ToolBar {
            get {
                return this.tableToolBar;
            }
        }
        /// <summary>
        /// Returns the cached ButtonsGroup table, a child of ToolBar and the parent of Button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ButtonsGroupDataTable ButtonsGroup {
            get {
                return this.tableButtonsGroup;
            }
        }
        /// <summary>
        /// Returns the cached Button table, a child of both Command and ButtonsGroup. It has no
        /// key, so rows are reached by index, by enumeration, or through the parent rows'
        /// GetButtonRows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ButtonDataTable Button {
            get {
                return this.tableButton;
            }
        }
        /// <summary>
        /// Returns the cached Strings table, the parent side of StringsStringValue.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public StringsDataTable Strings {
            get {
                return this.tableStrings;
            }
        }
        /// <summary>
        /// Returns the cached StringValue table, whose rows belong to a Strings row through Node.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public StringValueDataTable StringValue {
            get {
                return this.tableStringValue;
            }
        }
        /// <summary>
        /// Returns the cached IncludeFilePositions table, keyed by its integer ID.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public IncludeFilePositionsDataTable IncludeFilePositions {
            get {
                return this.tableIncludeFilePositions;
            }
        }
        /// <summary>
        /// Returns the cached IncludeFile table, a child of IncludeFilePositions through Position.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public IncludeFileDataTable IncludeFile {
            get {
                return this.tableIncludeFile;
            }
        }
        /// <summary>
        /// Returns the cached TopicTextLayout table of flags and a position.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TopicTextLayoutDataTable TopicTextLayout {
            get {
                return this.tableTopicTextLayout;
            }
        }
        /// <summary>
        /// Returns the cached Menu table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public MenuDataTable Menu {
            get {
                return this.tableMenu;
            }
        }
        /// <summary>
        /// Returns the cached Highlight table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public HighlightDataTable Highlight {
            get {
                return this.tableHighlight;
            }
        }
        /// <summary>
        /// Returns the cached Breadcrumbs table; its BreadcrumbsRow getters throw
        /// StrongTypingException on empty cells.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BreadcrumbsDataTable Breadcrumbs {
            get {
                return this.tableBreadcrumbs;
            }
        }
        /// <summary>
        /// Returns the cached AltPictureStrings table, which raises a typed event when a row is
        /// being deleted.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AltPictureStringsDataTable AltPictureStrings {
            get {
                return this.tableAltPictureStrings;
            }
        }
        /// <summary>
        /// Returns the cached HotSpotTitles table, with four caption strings per row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public HotSpotTitlesDataTable HotSpotTitles {
            get {
                return this.tableHotSpotTitles;
            }
        }
        /// <summary>
        /// Returns the cached OtherAccessibilityStrings table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public OtherAccessibilityStringsDataTable OtherAccessibilityStrings {
            get {
                return this.tableOtherAccessibilityStrings;
            }
        }
        /// <summary>
        /// Returns the cached FramePosition table, Name with an integer Value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FramePositionDataTable FramePosition {
            get {
                return this.tableFramePosition;
            }
        }
        /// <summary>
        /// Returns the cached SizeType table, Name and Value strings without a key.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SizeTypeDataTable SizeType {
            get {
                return this.tableSizeType;
            }
        }
        /// <summary>
        /// Returns the cached Alignment table. No relation ties the Alignment columns of Layout or
        /// ButtonsGroup to it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AlignmentDataTable Alignment {
            get {
                return this.tableAlignment;
            }
        }
        /// <summary>
        /// Returns the cached BackgroundRepeat table. No relation ties the Repeat or
        /// BackgroundRepeat columns of other tables to it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BackgroundRepeatDataTable BackgroundRepeat {
            get {
                return this.tableBackgroundRepeat;
            }
        }
        /// <summary>
        /// Returns the cached CommandStyle table, Name with an integer Value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CommandStyleDataTable CommandStyle {
            get {
                return this.tableCommandStyle;
            }
        }
        /// <summary>
        /// Copies the data set's structure. The copy's typed fields are then rebound by InitVars,
        /// so its accessors return the copy's own tables and relations.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            // The cast holds because the base Clone creates the copy with the same derived type,
            // Data.
            Data cln = ((Data)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        /// <summary>
        /// Rebinds every typed field by table or relation name. A missing table leaves its field
        /// null and skips its column rebinding; a table of that name that isn't the typed class
        /// makes the cast throw InvalidCastException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            // Each table is found by name in Tables and then rebinds only its own columns, so the
            // order of these steps does not matter.
            this.tableProperties = ((PropertiesDataTable)(base.Tables["Properties"]));
            if ((this.tableProperties != null)) {
                // Rebinds NameColumn and ValueColumn to the columns this table now holds.
                this.tableProperties.InitVars();
            }
            this.tableInternal = ((InternalDataTable)(base.Tables["Internal"]));
            if ((this.tableInternal != null)) {
                this.tableInternal.InitVars();
            }
            this.tableGlobals = ((GlobalsDataTable)(base.Tables["Globals"]));
            if ((this.tableGlobals != null)) {
                // Rebinds the five Globals column fields, which GlobalsRow reads on every property
                // access.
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
                // Rebinds the eleven Layout column fields, the Node key among them.
                this.tableLayout.InitVars();
            }
            this.tableBackground = ((BackgroundDataTable)(base.Tables["Background"]));
            if ((this.tableBackground != null)) {
                this.tableBackground.InitVars();
            }
            this.tableCommand = ((CommandDataTable)(base.Tables["Command"]));
            if ((this.tableCommand != null)) {
                // Rebinds all nineteen Command column fields, including Node, which the
                // CommandButtons relation uses.
                this.tableCommand.InitVars();
            }
            this.tableToolBar = ((ToolBarDataTable)(base.Tables["ToolBar"]));
            if ((this.tableToolBar != null)) {
                // Rebinds the twenty-one ToolBar column fields.
                this.tableToolBar.InitVars();
            }
            this.tableButtonsGroup = ((ButtonsGroupDataTable)(base.Tables["ButtonsGroup"]));
            if ((this.tableButtonsGroup != null)) {
                // Rebinds the six ButtonsGroup column fields, including Name and Toolbar, which
                // the two relations around this table use.
                this.tableButtonsGroup.InitVars();
            }
            this.tableButton = ((ButtonDataTable)(base.Tables["Button"]));
            if ((this.tableButton != null)) {
                // Rebinds Name, Group and Order, which ButtonRow reads through its cached table.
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
                // Rebinds ID and Name; ID is the parent column of the include-file relation.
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
                // Rebinds the four hot spot caption columns.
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
            // Relations are looked up by name; the indexer returns null for a name the copy lacks,
            // which leaves that field null.
            this.relationToolBarButtonsGroup = this.Relations["ToolBarButtonsGroup"];
            this.relationCommandButtons = this.Relations["CommandButtons"];
            this.relationButtonsGroupButtons = this.Relations["ButtonsGroupButtons"];
            this.relationStringsStringValue = this.Relations["StringsStringValue"];
            this.relationIncludeFilePositionsIncludeFile = this.Relations["IncludeFilePositionsIncludeFile"];
        }
        /// <summary>
        /// Sets the data set's identity and builds all tables in a fixed order before the
        /// relations, because each relation needs the column objects of two tables that already
        /// exist.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            // DataSetName, Prefix and Namespace set the root element name and the XML namespace
            // used when the set is written or read as XML.
            this.DataSetName = "Data";
            this.Prefix = "";
            this.Namespace = "http://veltenor.com/Data.xsd";
            // With constraints enforced, adding a row whose key already exists, such as two
            // Properties rows named Title, throws ConstraintException.
            this.EnforceConstraints = true;
            // Each table's constructor already creates its columns and key, so it is complete
            // before it is added to this set.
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
            // The final false creates no unique or foreign key constraints for the relation; it
            // only links rows for GetChildRows and GetParentRow. For example, a ButtonsGroup row
            // with Toolbar "Main" is accepted even when no ToolBar row is named Main.
            this.relationToolBarButtonsGroup = new global::System.Data.DataRelation("ToolBarButtonsGroup", new global::System.Data.DataColumn[] {
                        this.tableToolBar.NameColumn}, new global::System.Data.DataColumn[] {
                        this.tableButtonsGroup.ToolbarColumn}, false);
            this.Relations.Add(this.relationToolBarButtonsGroup);
            // Parent Command.Node and child Button.Name: a Button row named Print is a child of
            // the Command row whose Node is Print.
            this.relationCommandButtons = new global::System.Data.DataRelation("CommandButtons", new global::System.Data.DataColumn[] {
                        this.tableCommand.NodeColumn}, new global::System.Data.DataColumn[] {
                        this.tableButton.NameColumn}, false);
            this.Relations.Add(this.relationCommandButtons);
            // Parent ButtonsGroup.Name and child Button.Group: the buttons with Group "Tools"
            // belong to the group named Tools.
            this.relationButtonsGroupButtons = new global::System.Data.DataRelation("ButtonsGroupButtons", new global::System.Data.DataColumn[] {
                        this.tableButtonsGroup.NameColumn}, new global::System.Data.DataColumn[] {
                        this.tableButton.GroupColumn}, false);
            this.Relations.Add(this.relationButtonsGroupButtons);
            // Parent Strings.Name and child StringValue.Node, both strings.
            this.relationStringsStringValue = new global::System.Data.DataRelation("StringsStringValue", new global::System.Data.DataColumn[] {
                        this.tableStrings.NameColumn}, new global::System.Data.DataColumn[] {
                        this.tableStringValue.NodeColumn}, false);
            this.Relations.Add(this.relationStringsStringValue);
            // Parent IncludeFilePositions.ID and child IncludeFile.Position, both int, so an
            // IncludeFile row with Position 3 belongs to the position with ID 3.
            this.relationIncludeFilePositionsIncludeFile = new global::System.Data.DataRelation("IncludeFilePositionsIncludeFile", new global::System.Data.DataColumn[] {
                        this.tableIncludeFilePositions.IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableIncludeFile.PositionColumn}, false);
            this.Relations.Add(this.relationIncludeFilePositionsIncludeFile);
        }

        public partial class PropertiesDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Column objects cached by InitClass and rebound by InitVars; the typed accessors and
            /// FindByName depend on them.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            /// <summary>
            /// Names the table first, because the data set finds it by that name in InitVars, then
            /// builds its columns between BeginInit and EndInit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesDataTable() {
                this.TableName = "Properties";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies only the name, prefix and minimum capacity of another table. It adds no
            /// columns, so the column fields stay null until InitVars runs against columns that
            /// exist.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertiesDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// Returns the primary key column that FindByName searches.
            /// </summary>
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
            /// <summary>
            /// Gives the same value as Rows.Count; Browsable(false) keeps it out of property grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Casts the row at the index to PropertiesRow; an index outside 0 to Count-1 throws
            /// IndexOutOfRangeException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PropertiesRow this[int index] {
                get {
                    return ((PropertiesRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a row made by this table's NewRow; a row that already belongs to another table
            /// is refused with an exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPropertiesRow(PropertiesRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Builds a row from values in column order, Name then Value, and adds it. A null Name
            /// throws because the column refuses nulls, and a Name already present throws
            /// ConstraintException.
            /// </summary>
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
                // Finds a row by primary key and returns null when none matches. Comparison
                // follows the table's CaseSensitive setting, which is false by default, so looking
                // up "title" finds a row named Title.
                return ((PropertiesRow)(this.Rows.Find(new object[] {
                            Name})));
            }
            /// <summary>
            /// A plain DataTable offers no enumerator, so this lets foreach walk the rows; each
            /// item is a PropertiesRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the columns and constraints without rows; InitVars then points the column
            /// fields at the copy's own columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                PropertiesDataTable cln = ((PropertiesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// The base class calls this when it needs a new instance, such as for Clone, so the
            /// copy is a PropertiesDataTable too.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PropertiesDataTable();
            }
            /// <summary>
            /// Rebinds the column fields by name after the columns have been replaced.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            /// <summary>
            /// Adds Name then Value as string columns and makes Name the primary key. Column order
            /// matters, because AddPropertiesRow fills ItemArray by position.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // MappingType.Attribute writes the value as an XML attribute of the row element
                // instead of a child element; the null expression keeps it a stored column.
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                // The true argument makes this constraint the primary key, which Rows.Find in
                // FindByName requires.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKProperties", new global::System.Data.DataColumn[] {
                            this.columnName}, true));
                // Name may not hold DBNull, so adding a row without a name throws
                // NoNullAllowedException.
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                // Both columns use the data set's XML namespace, so they read and write under the
                // same namespace as the set.
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// NewRow builds rows through this override, so every row of this table is a
            /// PropertiesRow and the casts above succeed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PropertiesRow(builder);
            }
            /// <summary>
            /// Typed row arrays that the base class creates, such as the results of Select, use
            /// this type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PropertiesRow);
            }
        }

        public partial class InternalDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// The only column: a bool named Predefined.
            /// </summary>
            private global::System.Data.DataColumn columnPredefined;
            /// <summary>
            /// Follows the same construction steps as the other tables, under the name Internal.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InternalDataTable() {
                this.TableName = "Internal";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only; the Predefined field stays null until
            /// InitVars finds such a column.
            /// </summary>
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
            /// <summary>
            /// Number of Internal rows; nothing limits it to one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index, cast to InternalRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InternalRow this[int index] {
                get {
                    return ((InternalRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a detached InternalRow created by NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddInternalRow(InternalRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Adds a row holding only the flag; with no key, repeated calls add repeated rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InternalRow AddInternalRow(bool Predefined) {
                InternalRow rowInternalRow = ((InternalRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Predefined};

                rowInternalRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowInternalRow);
                return rowInternalRow;
            }
            /// <summary>
            /// Enumerates the Internal rows for foreach.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the one-column structure and rebinds PredefinedColumn to the copy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                InternalDataTable cln = ((InternalDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Gives Clone a new InternalDataTable to copy into.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new InternalDataTable();
            }
            /// <summary>
            /// Finds the Predefined column by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPredefined = base.Columns["Predefined"];
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // A bool column with no key and no null rule, so a row may leave it empty.
                this.columnPredefined = new global::System.Data.DataColumn("Predefined", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPredefined);
                this.columnPredefined.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Makes every new row an InternalRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new InternalRow(builder);
            }
            /// <summary>
            /// Lets typed row arrays for this table be InternalRow arrays.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(InternalRow);
            }
        }

        public partial class GlobalsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Five column fields: body background colour text, its use flag, e-mail subject text,
            /// and two long margins.
            /// </summary>
            private global::System.Data.DataColumn columnBodyBackgroundColor;
            private global::System.Data.DataColumn columnUseBodyBackgroundColor;
            private global::System.Data.DataColumn columnEMailSubject;
            private global::System.Data.DataColumn columnBorderMargin;
            private global::System.Data.DataColumn columnTopicMargin;
            /// <summary>
            /// Builds the Globals columns in the order AddGlobalsRow relies on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GlobalsDataTable() {
                this.TableName = "Globals";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only; GlobalsRow properties fail until the column
            /// fields are bound.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GlobalsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// The colour column the typed BodyBackgroundColor property reads and writes.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BodyBackgroundColorColumn {
                get {
                    return this.columnBodyBackgroundColor;
                }
            }
            /// <summary>
            /// The bool flag column, read by UseBodyBackgroundColor.
            /// </summary>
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
            /// <summary>
            /// A long column; GlobalsRow casts its value back with (long).
            /// </summary>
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
            /// <summary>
            /// Row count; Globals has no key, so more than one row can be stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Casts the row at the index; with no key, rows are usually reached this way, for
            /// example this[0].
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GlobalsRow this[int index] {
                get {
                    return ((GlobalsRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a GlobalsRow created by this table's NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddGlobalsRow(GlobalsRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Values go into ItemArray in column order: colour, flag, subject, border margin, then
            /// topic margin; that order must match InitClass.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GlobalsRow AddGlobalsRow(string BodyBackgroundColor, bool UseBodyBackgroundColor, string EMailSubject, long BorderMargin, long TopicMargin) {
                GlobalsRow rowGlobalsRow = ((GlobalsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        BodyBackgroundColor,
                        UseBodyBackgroundColor,
                        EMailSubject,
                        BorderMargin,
                        TopicMargin};

                // Assigning ItemArray converts each value to its column's type before Rows.Add
                // stores the row.
                rowGlobalsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowGlobalsRow);
                return rowGlobalsRow;
            }
            /// <summary>
            /// Enumerates GlobalsRow objects for foreach.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the five-column structure and rebinds its fields to the copy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                GlobalsDataTable cln = ((GlobalsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a GlobalsDataTable instance when the base class clones or copies.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new GlobalsDataTable();
            }
            /// <summary>
            /// Rebinds the five column fields by the names InitClass gave them.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnBodyBackgroundColor = base.Columns["BodyBackgroundColor"];
                this.columnUseBodyBackgroundColor = base.Columns["UseBodyBackgroundColor"];
                this.columnEMailSubject = base.Columns["EMailSubject"];
                this.columnBorderMargin = base.Columns["BorderMargin"];
                this.columnTopicMargin = base.Columns["TopicMargin"];
            }
            /// <summary>
            /// Adds the five columns with no key or null rules, so every cell may stay DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnBodyBackgroundColor = new global::System.Data.DataColumn("BodyBackgroundColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBodyBackgroundColor);
                // The flag is stored as bool; reading an empty cell through the typed property
                // throws instead of giving false.
                this.columnUseBodyBackgroundColor = new global::System.Data.DataColumn("UseBodyBackgroundColor", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseBodyBackgroundColor);
                this.columnEMailSubject = new global::System.Data.DataColumn("EMailSubject", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnEMailSubject);
                // Both margins are stored as long, and GlobalsRow reads them back with a (long)
                // cast.
                this.columnBorderMargin = new global::System.Data.DataColumn("BorderMargin", typeof(long), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBorderMargin);
                this.columnTopicMargin = new global::System.Data.DataColumn("TopicMargin", typeof(long), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnTopicMargin);
                // All five columns share the data set's XML namespace.
                this.columnBodyBackgroundColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUseBodyBackgroundColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnEMailSubject.Namespace = "http://veltenor.com/Data.xsd";
                this.columnBorderMargin.Namespace = "http://veltenor.com/Data.xsd";
                this.columnTopicMargin.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Makes every row created by NewRow a GlobalsRow, which the indexer cast relies on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new GlobalsRow(builder);
            }
            /// <summary>
            /// Lets row arrays for this table be typed as GlobalsRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(GlobalsRow);
            }
        }

        public partial class GlobalsRow : global::System.Data.DataRow {
            /// <summary>
            /// Cached cast of this row's table, so each property reaches its column without a
            /// lookup by name.
            /// </summary>
            private GlobalsDataTable tableGlobals;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GlobalsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast holds because only GlobalsDataTable's NewRowFromBuilder creates
                // GlobalsRow objects.
                this.tableGlobals = ((GlobalsDataTable)(this.Table));
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BodyBackgroundColor {
                get {
                    // Casting DBNull to string fails; the catch turns that into
                    // StrongTypingException naming the column, so call IsBodyBackgroundColorNull
                    // first when the value may be missing.
                    try {
                        return ((string)(this[this.tableGlobals.BodyBackgroundColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BodyBackgroundColor\' in table \'Globals\' is DBNull.", e);
                    }
                }
                // Assigning null here stores DBNull, after which the getter throws.
                set {
                    this[this.tableGlobals.BodyBackgroundColorColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseBodyBackgroundColor {
                get {
                    try {
                        // An empty bool cell throws here rather than reading as false.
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
                        // The subject has the same guard; an unset cell throws
                        // StrongTypingException rather than returning an empty string.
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
                        // An empty margin throws instead of giving 0; IsBorderMarginNull tells the
                        // two cases apart.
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
                        // Same guard for the topic margin: read IsTopicMarginNull before relying
                        // on a value.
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
            /// <summary>
            /// True when the cell holds DBNull, as in a row added by NewRow without this column
            /// set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBodyBackgroundColorNull() {
                return this.IsNull(this.tableGlobals.BodyBackgroundColorColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsEMailSubjectNull() {
                return this.IsNull(this.tableGlobals.EMailSubjectColumn);
            }
            /// <summary>
            /// Lets callers test a margin before reading it, because the typed getter throws on
            /// DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBorderMarginNull() {
                return this.IsNull(this.tableGlobals.BorderMarginColumn);
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTopicMarginNull() {
                return this.IsNull(this.tableGlobals.TopicMarginColumn);
            }
        }

        public partial class WindowsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Column fields for the Name key and its Value text.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            /// <summary>
            /// Builds the Windows table with the same Name-keyed shape as Properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WindowsDataTable() {
                this.TableName = "Windows";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only; FindByName needs the key column that
            /// InitClass adds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WindowsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// The key column, unique and not null.
            /// </summary>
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
            /// <summary>
            /// Count of stored windows; Name keeps each one unique.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as a WindowsRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WindowsRow this[int index] {
                get {
                    return ((WindowsRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a detached WindowsRow; its Name must be set and unused, or Rows.Add throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddWindowsRow(WindowsRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Example: AddWindowsRow("Main", "x") adds a row; a second call with "main" throws
            /// ConstraintException because key comparison ignores case by default.
            /// </summary>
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
            /// <summary>
            /// Returns the row whose Name equals the argument, or null; FindByName("Main") also
            /// finds a row stored as "MAIN".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WindowsRow FindByName(string Name) {
                return ((WindowsRow)(this.Rows.Find(new object[] {
                            Name})));
            }
            /// <summary>
            /// Enumerates WindowsRow objects for foreach.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and key, then rebinds the two column fields to the copy.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                WindowsDataTable cln = ((WindowsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// New instance used by the base class for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new WindowsDataTable();
            }
            /// <summary>
            /// Finds Name and Value again by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            /// <summary>
            /// Adds Name then Value and makes Name the key, so position 0 of every row is its Name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                // Marks this constraint as the primary key so Rows.Find works.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKWindows", new global::System.Data.DataColumn[] {
                            this.columnName}, true));
                // A window must have a name; an empty Name stops the row from being added.
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Rows from NewRow are WindowsRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WindowsRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use WindowsRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(WindowsRow);
            }
        }

        public partial class MessageDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Four string column fields: Windows, Name, Caption and Value.
            /// </summary>
            private global::System.Data.DataColumn columnWindows;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnCaption;
            private global::System.Data.DataColumn columnValue;
            /// <summary>
            /// Builds the Message table, which has no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MessageDataTable() {
                this.TableName = "Message";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies only the name, prefix and capacity of another table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MessageDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// Holds a window name as plain text; no relation checks it against the Windows table.
            /// </summary>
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
            /// <summary>
            /// Row count; with no key, duplicates of any column are allowed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as a MessageRow; rows can be reached only by index or enumeration,
            /// since there is no FindBy method.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MessageRow this[int index] {
                get {
                    return ((MessageRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a MessageRow made by NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddMessageRow(MessageRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Values go in column order Windows, Name, Caption, Value; two rows with the same
            /// Windows and Name are both kept.
            /// </summary>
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
            /// <summary>
            /// Enumerates MessageRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the four columns and rebinds their fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                MessageDataTable cln = ((MessageDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a MessageDataTable for the base class to fill when cloning.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new MessageDataTable();
            }
            /// <summary>
            /// Rebinds the four column fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnWindows = base.Columns["Windows"];
                this.columnName = base.Columns["Name"];
                this.columnCaption = base.Columns["Caption"];
                this.columnValue = base.Columns["Value"];
            }
            /// <summary>
            /// Adds four string columns with no constraint, so any cell may be DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Windows comes first, so it sits at index 0 of every MessageRow's ItemArray.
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
            /// <summary>
            /// NewRow produces MessageRow objects through this override.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MessageRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use MessageRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(MessageRow);
            }
        }

        public partial class LayoutDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Eleven column fields: the Node key, an int Location, strings for sizes and their
            /// types and alignment, bool flags, and a highlight colour.
            /// </summary>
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
            /// <summary>
            /// Builds the Layout table with Node as its primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LayoutDataTable() {
                this.TableName = "Layout";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only; FindByNode needs the key InitClass creates.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LayoutDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// The key column FindByNode searches.
            /// </summary>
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
            /// <summary>
            /// Number of layout rows, at most one per Node.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as a LayoutRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LayoutRow this[int index] {
                get {
                    return ((LayoutRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a detached LayoutRow; its Node must be set and unused.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddLayoutRow(LayoutRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// The eleven arguments follow column order: Node, Location, Height, HeightType,
            /// Nonscrolling, Alignment, IncludeTitle, Width, WidthType, HighlightUse,
            /// HighlightColor. A Node already present throws ConstraintException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LayoutRow AddLayoutRow(string Node, int Location, string Height, string HeightType, bool Nonscrolling, string Alignment, bool IncludeTitle, string Width, string WidthType, bool HighlightUse, string HighlightColor) {
                LayoutRow rowLayoutRow = ((LayoutRow)(this.NewRow()));
                // The array order must match the column order exactly, because ItemArray assigns
                // by position.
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

                // Each value is converted to its column's type when ItemArray is set; the typed
                // parameters keep that from failing.
                rowLayoutRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowLayoutRow);
                return rowLayoutRow;
            }
            /// <summary>
            /// Returns the layout row for a node, or null; the match ignores case by default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public LayoutRow FindByNode(string Node) {
                return ((LayoutRow)(this.Rows.Find(new object[] {
                            Node})));
            }
            /// <summary>
            /// Enumerates LayoutRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and key, then rebinds all eleven column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                LayoutDataTable cln = ((LayoutDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a LayoutDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new LayoutDataTable();
            }
            /// <summary>
            /// Rebinds the column fields by the names InitClass gave them.
            /// </summary>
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
            /// <summary>
            /// Adds the columns in the order AddLayoutRow expects and makes Node the primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Node is added first, so it is position 0 of every LayoutRow.
                this.columnNode = new global::System.Data.DataColumn("Node", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNode);
                // The only integer column; Height and Width are stored as text.
                this.columnLocation = new global::System.Data.DataColumn("Location", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLocation);
                this.columnHeight = new global::System.Data.DataColumn("Height", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHeight);
                this.columnHeightType = new global::System.Data.DataColumn("HeightType", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHeightType);
                // Flag columns are bool; no default is set, so an unset flag is DBNull, not false.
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
                // The true argument makes Node the primary key that FindByNode needs.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKLayout", new global::System.Data.DataColumn[] {
                            this.columnNode}, true));
                // A layout row must have a Node; an empty one throws when the row is added.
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
            /// <summary>
            /// Makes NewRow produce LayoutRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LayoutRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use LayoutRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(LayoutRow);
            }
        }

        public partial class BackgroundDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Ten column fields: the Node key, bool flags for inherit, colour, picture, body-only
            /// and button colour, and strings for the colours, picture and repeat.
            /// </summary>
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
            /// <summary>
            /// Builds the Background table with Node as its primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundDataTable() {
                this.TableName = "Background";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BackgroundDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// The key column that FindByNode searches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NodeColumn {
                get {
                    return this.columnNode;
                }
            }
            /// <summary>
            /// A bool column; nothing here says what inheriting does, only that it is stored.
            /// </summary>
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
            /// <summary>
            /// Number of background rows, one per distinct Node.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as a BackgroundRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRow this[int index] {
                get {
                    return ((BackgroundRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a detached BackgroundRow; a Node already present throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddBackgroundRow(BackgroundRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// The ten arguments follow column order, from Node to BtnColor; each use flag sits
            /// just before the value it goes with, UseColor before Color and UsePicture before
            /// Picture.
            /// </summary>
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
            /// <summary>
            /// Returns the background row for a node, or null when none exists.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRow FindByNode(string Node) {
                return ((BackgroundRow)(this.Rows.Find(new object[] {
                            Node})));
            }
            /// <summary>
            /// Enumerates BackgroundRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and key, then rebinds the ten column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                BackgroundDataTable cln = ((BackgroundDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a BackgroundDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new BackgroundDataTable();
            }
            /// <summary>
            /// Rebinds the column fields by name.
            /// </summary>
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
            /// <summary>
            /// Adds the ten columns in the order AddBackgroundRow uses and keys the table on Node.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Node comes first and is the key.
                this.columnNode = new global::System.Data.DataColumn("Node", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNode);
                // Inherit is stored as bool; the other flags below follow the same pattern.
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
                // The primary key makes FindByNode possible and rejects a second row for the same
                // Node.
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
            /// <summary>
            /// Rows created by NewRow are BackgroundRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new BackgroundRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use BackgroundRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(BackgroundRow);
            }
        }

        public partial class CommandDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Nineteen column fields. Node is the key; Name is a separate, non-unique text column.
            /// </summary>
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
            /// <summary>
            /// Builds the Command table with Node as its primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandDataTable() {
                this.TableName = "Command";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only; no columns are created.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CommandDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// The key column, and the parent column of CommandButtons.
            /// </summary>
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
            /// <summary>
            /// Command.Name is plain text; the CommandButtons relation uses Node, not this column.
            /// </summary>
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
            /// <summary>
            /// Number of commands, one per Node.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as a CommandRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandRow this[int index] {
                get {
                    return ((CommandRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a CommandRow, for example one made by NewCommandRow and filled through its
            /// properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCommandRow(CommandRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// The nineteen arguments follow column order. Node is first, so AddButtonRow's
            /// parentCommandRow[0] reads it when a button is linked to this command.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandRow AddCommandRow(string Node, int Style, bool UseSystem, string Visited, string Unvisited, string Rollover, string OpenPicture, string ClosePicture, string NormalPicture, string Name, string VisitedColor, string UnvisitedColor, string RolloverColor, string Normal, string NormalColor, bool InheritName, int ButtonStyle, bool Custom, string Action) {
                CommandRow rowCommandRow = ((CommandRow)(this.NewRow()));
                // Each entry's position must match its column's position; inserting a column
                // earlier in InitClass would shift every later value.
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

                // ItemArray converts and stores all nineteen values at once, and Rows.Add then
                // checks the Node key.
                rowCommandRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowCommandRow);
                return rowCommandRow;
            }
            /// <summary>
            /// Returns the command with this Node, or null; matching ignores case by default.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandRow FindByNode(string Node) {
                return ((CommandRow)(this.Rows.Find(new object[] {
                            Node})));
            }
            /// <summary>
            /// Enumerates CommandRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and key, then rebinds all nineteen column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CommandDataTable cln = ((CommandDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a CommandDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CommandDataTable();
            }
            /// <summary>
            /// Rebinds every column field by the name InitClass used.
            /// </summary>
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
            /// <summary>
            /// Adds the nineteen columns in the order AddCommandRow fills them and keys the table
            /// on Node.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Node comes first: it is the key, the relation parent column, and position 0 of
                // every row.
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
                // A second text column called Name, with no key or uniqueness.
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
                // InheritName is a bool column; no relation to the Strings table's InheritName is
                // defined.
                this.columnInheritName = new global::System.Data.DataColumn("InheritName", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInheritName);
                // ButtonStyle is stored as int, like Style above.
                this.columnButtonStyle = new global::System.Data.DataColumn("ButtonStyle", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnButtonStyle);
                this.columnCustom = new global::System.Data.DataColumn("Custom", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnCustom);
                this.columnAction = new global::System.Data.DataColumn("Action", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnAction);
                // The true argument makes Node the primary key, which FindByNode needs.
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
            /// <summary>
            /// Returns a detached CommandRow with every column DBNull; it joins the table only
            /// through AddCommandRow(row).
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandRow NewCommandRow() {
                return ((CommandRow)(this.NewRow()));
            }
            /// <summary>
            /// Makes NewRow and NewCommandRow produce CommandRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CommandRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table, such as the Command side of lookups, use CommandRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CommandRow);
            }
        }

        public partial class ToolBarDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Twenty-one column fields. Name is the key; Node here is an ordinary text column.
            /// </summary>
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
            /// <summary>
            /// Builds the ToolBar table with Name as its primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolBarDataTable() {
                this.TableName = "ToolBar";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ToolBarDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// The key column, and the parent column of ToolBarButtonsGroup.
            /// </summary>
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
            /// <summary>
            /// Node in this table is neither unique nor required.
            /// </summary>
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
            /// <summary>
            /// Number of toolbars, one per Name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as a ToolBarRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolBarRow this[int index] {
                get {
                    return ((ToolBarRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a ToolBarRow made by NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddToolBarRow(ToolBarRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// The twenty-one arguments follow column order, from Name to UseGradientBackground.
            /// Name comes first, so AddButtonsGroupRow's parent[0] reads it.
            /// </summary>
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

                // ItemArray assigns by position, so the array above must follow InitClass's column
                // order.
                rowToolBarRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowToolBarRow);
                return rowToolBarRow;
            }
            /// <summary>
            /// Returns the toolbar with this Name, or null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolBarRow FindByName(string Name) {
                return ((ToolBarRow)(this.Rows.Find(new object[] {
                            Name})));
            }
            /// <summary>
            /// Enumerates ToolBarRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and key, then rebinds the twenty-one column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ToolBarDataTable cln = ((ToolBarDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a ToolBarDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ToolBarDataTable();
            }
            /// <summary>
            /// Rebinds every column field by name.
            /// </summary>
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
            /// <summary>
            /// Adds the columns in AddToolBarRow's order and makes Name the key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Name is added first, so index 0 of a ToolBarRow is its Name, which
                // AddButtonsGroupRow copies into the group's Toolbar.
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
                // Node sits at position 16 of the column order and has no constraint.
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
                // The true argument makes Name the primary key that FindByName needs and that
                // keeps toolbar names distinct.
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
            /// <summary>
            /// Makes NewRow produce ToolBarRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ToolBarRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use ToolBarRow, so GetParentRow results cast to it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ToolBarRow);
            }
        }

        public partial class ToolBarRow : global::System.Data.DataRow {
            /// <summary>
            /// True when the 3D buttons flag is DBNull, for example in a row added without it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUse3DButtonsNull() {
                return this.IsNull(this.tableToolBar.Use3DButtonsColumn);
            }
            /// <summary>
            /// Stores DBNull in the flag; IsUse3DButtonsNull then returns true.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUse3DButtonsNull() {
                this[this.tableToolBar.Use3DButtonsColumn] = global::System.Convert.DBNull;
            }
            /// <summary>
            /// True when no background repeat text has been stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBackgroundRepeatNull() {
                return this.IsNull(this.tableToolBar.BackgroundRepeatColumn);
            }
            /// <summary>
            /// True when the gradient flag has never been set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseGradientBackgroundNull() {
                return this.IsNull(this.tableToolBar.UseGradientBackgroundColumn);
            }
            /// <summary>
            /// Looks the relation up by name on each call and returns the groups whose Toolbar
            /// equals this row's Name. The cast to ButtonsGroupRow[] holds because the child table
            /// creates the array with its own row type. Order values do not sort the result.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRow[] GetButtonsGroupRows() {
                return ((ButtonsGroupRow[])(this.GetChildRows(this.Table.ChildRelations["ToolBarButtonsGroup"])));
            }
        }

        public partial class ButtonsGroupDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Six column fields: the Name key, the Toolbar link, int Order and Alignment, a
            /// separator text, and a Border flag.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnToolbar;
            private global::System.Data.DataColumn columnOrder;
            private global::System.Data.DataColumn columnAlignment;
            private global::System.Data.DataColumn columnSeparatorString;
            private global::System.Data.DataColumn columnBorder;
            /// <summary>
            /// Builds the ButtonsGroup table with Name as its primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupDataTable() {
                this.TableName = "ButtonsGroup";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ButtonsGroupDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// The key column, and the parent column of ButtonsGroupButtons.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            /// <summary>
            /// The child column of ToolBarButtonsGroup, holding the owning toolbar's Name.
            /// </summary>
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
            /// <summary>
            /// Number of groups, one per Name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as a ButtonsGroupRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRow this[int index] {
                get {
                    return ((ButtonsGroupRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a ButtonsGroupRow made by NewButtonsGroupRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddButtonsGroupRow(ButtonsGroupRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Takes the parent toolbar as a row, not as a name. With parent toolbar Main, Order 1
            /// and Alignment 0, the new row's Toolbar is Main.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRow AddButtonsGroupRow(string Name, ToolBarRow parentToolBarRowByToolBarButtonsGroup, int Order, int Alignment, string SeparatorString, bool Border) {
                ButtonsGroupRow rowButtonsGroupRow = ((ButtonsGroupRow)(this.NewRow()));
                // Toolbar's slot starts as null and is filled below; a null left in ItemArray
                // makes the cell take its default, DBNull.
                object[] columnValuesArray = new object[] {
                        Name,
                        null,
                        Order,
                        Alignment,
                        SeparatorString,
                        Border};
                // With no parent the Toolbar cell stays DBNull, and the row belongs to no toolbar.
                if ((parentToolBarRowByToolBarButtonsGroup != null)) {
                    // parent[0] is the toolbar's Name because Name is its first column, which is
                    // also the relation's parent column.
                    columnValuesArray[1] = parentToolBarRowByToolBarButtonsGroup[0];
                }
                // Assigns all six values by position before Rows.Add checks the Name key.
                rowButtonsGroupRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowButtonsGroupRow);
                return rowButtonsGroupRow;
            }
            /// <summary>
            /// Returns the group with this Name, or null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRow FindByName(string Name) {
                return ((ButtonsGroupRow)(this.Rows.Find(new object[] {
                            Name})));
            }
            /// <summary>
            /// Enumerates ButtonsGroupRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and key, then rebinds the six column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ButtonsGroupDataTable cln = ((ButtonsGroupDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a ButtonsGroupDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ButtonsGroupDataTable();
            }
            /// <summary>
            /// Rebinds the column fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnToolbar = base.Columns["Toolbar"];
                this.columnOrder = base.Columns["Order"];
                this.columnAlignment = base.Columns["Alignment"];
                this.columnSeparatorString = base.Columns["SeparatorString"];
                this.columnBorder = base.Columns["Border"];
            }
            /// <summary>
            /// Adds the six columns in AddButtonsGroupRow's order and keys the table on Name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                // Toolbar is a string so it can hold a ToolBar row's Name.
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
                // The primary key lets FindByName work and rejects duplicate group names.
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
            /// <summary>
            /// Returns a detached ButtonsGroupRow with every cell DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonsGroupRow NewButtonsGroupRow() {
                return ((ButtonsGroupRow)(this.NewRow()));
            }
            /// <summary>
            /// Makes NewRow produce ButtonsGroupRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ButtonsGroupRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table, including GetButtonsGroupRows results, use
            /// ButtonsGroupRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ButtonsGroupRow);
            }
        }

        public partial class ButtonsGroupRow : global::System.Data.DataRow {
            /// <summary>
            /// Cached cast of the row's table, used by every property.
            /// </summary>
            private ButtonsGroupDataTable tableButtonsGroup;
            /// <summary>
            /// Only ButtonsGroupDataTable creates these rows, so the cast in the body holds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ButtonsGroupRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableButtonsGroup = ((ButtonsGroupDataTable)(this.Table));
            }
            /// <summary>
            /// Read with no guard, because Name refuses DBNull in any row stored in the table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableButtonsGroup.NameColumn]));
                }
                set {
                    this[this.tableButtonsGroup.NameColumn] = value;
                }
            }
            /// <summary>
            /// Throws StrongTypingException when the group names no toolbar.
            /// </summary>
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
            /// <summary>
            /// Unset Order throws rather than giving 0.
            /// </summary>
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
            /// <summary>
            /// IsAlignmentNull distinguishes an unset alignment from 0.
            /// </summary>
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
            /// <summary>
            /// Unset separator throws StrongTypingException.
            /// </summary>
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
            /// <summary>
            /// Unset Border throws rather than reading as false.
            /// </summary>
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
            /// <summary>
            /// True when Alignment holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAlignmentNull() {
                return this.IsNull(this.tableButtonsGroup.AlignmentColumn);
            }
            /// <summary>
            /// Clears Alignment to DBNull; reading the Alignment property afterwards throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAlignmentNull() {
                this[this.tableButtonsGroup.AlignmentColumn] = global::System.Convert.DBNull;
            }
            /// <summary>
            /// True when Border holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBorderNull() {
                return this.IsNull(this.tableButtonsGroup.BorderColumn);
            }
            /// <summary>
            /// Clears Border to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBorderNull() {
                this[this.tableButtonsGroup.BorderColumn] = global::System.Convert.DBNull;
            }
            /// <summary>
            /// Navigates the ToolBarButtonsGroup relation by name each time it is used.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ToolBarRow ToolBarRow {
                get {
                    // Returns the toolbar whose Name equals this row's Toolbar, or null when there
                    // is none, which the unconstrained relation allows.
                    return ((ToolBarRow)(this.GetParentRow(this.Table.ParentRelations["ToolBarButtonsGroup"])));
                }
                // Copies the new parent's Name into Toolbar; a null parent clears Toolbar.
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ToolBarButtonsGroup"]);
                }
            }
            /// <summary>
            /// Returns the buttons whose Group equals this group's Name, as a ButtonRow array built
            /// by the Button table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonRow[] GetButtonRows() {
                return ((ButtonRow[])(this.GetChildRows(this.Table.ChildRelations["ButtonsGroupButtons"])));
            }
        }

        public partial class ButtonDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Three column fields: Name, which names a command's Node, Group, which names a group,
            /// and an int Order.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnGroup;
            private global::System.Data.DataColumn columnOrder;
            /// <summary>
            /// Builds the Button table, which has no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonDataTable() {
                this.TableName = "Button";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ButtonDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// Child column of CommandButtons, not unique, so several buttons can show the same
            /// command.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            /// <summary>
            /// Child column of ButtonsGroupButtons.
            /// </summary>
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
            /// <summary>
            /// Number of buttons; nothing limits duplicates.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as a ButtonRow; there is no FindBy method.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonRow this[int index] {
                get {
                    return ((ButtonRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a ButtonRow made by NewButtonRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddButtonRow(ButtonRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Both parents supply their first column: the command's Node goes into Name and the
            /// group's Name into Group. Command Print in group Tools with Order 2 gives Name Print,
            /// Group Tools, Order 2.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonRow AddButtonRow(CommandRow parentCommandRowByCommandButtons, ButtonsGroupRow parentButtonsGroupRowByButtonsGroupButtons, int Order) {
                ButtonRow rowButtonRow = ((ButtonRow)(this.NewRow()));
                // Name and Group start as null, so a missing parent leaves that cell DBNull.
                object[] columnValuesArray = new object[] {
                        null,
                        null,
                        Order};
                // parent[0] is the command's Node because Node is the Command table's first
                // column.
                if ((parentCommandRowByCommandButtons != null)) {
                    columnValuesArray[0] = parentCommandRowByCommandButtons[0];
                }
                // parent[0] is the group's Name, the first ButtonsGroup column.
                if ((parentButtonsGroupRowByButtonsGroupButtons != null)) {
                    columnValuesArray[1] = parentButtonsGroupRowByButtonsGroupButtons[0];
                }
                // Stores all three values by position, then adds the row; nothing checks that the
                // named command or group exists.
                rowButtonRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowButtonRow);
                return rowButtonRow;
            }
            /// <summary>
            /// Enumerates ButtonRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and rebinds Name, Group and Order.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ButtonDataTable cln = ((ButtonDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a ButtonDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ButtonDataTable();
            }
            /// <summary>
            /// Rebinds the three column fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnGroup = base.Columns["Group"];
                this.columnOrder = base.Columns["Order"];
            }
            /// <summary>
            /// Adds the three columns with no key or null rule.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Name comes first, matching the slot AddButtonRow fills from the command.
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                // Group comes second, matching the slot filled from the group.
                this.columnGroup = new global::System.Data.DataColumn("Group", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnGroup);
                this.columnOrder = new global::System.Data.DataColumn("Order", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnOrder);
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnGroup.Namespace = "http://veltenor.com/Data.xsd";
                this.columnOrder.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Returns a detached ButtonRow with all three cells DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ButtonRow NewButtonRow() {
                return ((ButtonRow)(this.NewRow()));
            }
            /// <summary>
            /// Makes NewRow produce ButtonRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ButtonRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table, including GetButtonRows results, use ButtonRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ButtonRow);
            }
        }

        public partial class ButtonRow : global::System.Data.DataRow {
            /// <summary>
            /// Cached cast of the row's table.
            /// </summary>
            private ButtonDataTable tableButton;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ButtonRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Only ButtonDataTable creates ButtonRow objects, so this cast holds.
                this.tableButton = ((ButtonDataTable)(this.Table));
            }
            /// <summary>
            /// Unlike ButtonsGroupRow.Name, this Name may be DBNull, so it has the
            /// StrongTypingException guard and IsNameNull.
            /// </summary>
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
            /// <summary>
            /// Throws when the button has no group.
            /// </summary>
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
            /// <summary>
            /// Throws when no Order is stored.
            /// </summary>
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
            /// <summary>
            /// True when the button names no command.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableButton.NameColumn);
            }
            /// <summary>
            /// Clears Name to DBNull, which also detaches the button from any command.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableButton.NameColumn] = global::System.Convert.DBNull;
            }
            /// <summary>
            /// Navigates CommandButtons by name on each use.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandRow CommandRow {
                get {
                    // Returns the command whose Node equals this Name, or null.
                    return ((CommandRow)(this.GetParentRow(this.Table.ParentRelations["CommandButtons"])));
                }
                // Copies the command's Node into Name; a null command clears Name.
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["CommandButtons"]);
                }
            }
            /// <summary>
            /// Navigates ButtonsGroupButtons; reading gives the group whose Name equals Group, and
            /// setting copies that Name into Group.
            /// </summary>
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

        public partial class StringsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Two column fields: the Name key and a bool InheritName.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnInheritName;
            /// <summary>
            /// Builds the Strings table with Name as its primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringsDataTable() {
                this.TableName = "Strings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal StringsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// The key column, and the parent column of StringsStringValue.
            /// </summary>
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
            /// <summary>
            /// Number of string sets, one per Name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as a StringsRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringsRow this[int index] {
                get {
                    return ((StringsRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a StringsRow made by NewStringsRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddStringsRow(StringsRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Values go in as Name then InheritName; a duplicate Name throws ConstraintException.
            /// </summary>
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
            /// <summary>
            /// Returns the set with this Name, or null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringsRow FindByName(string Name) {
                return ((StringsRow)(this.Rows.Find(new object[] {
                            Name})));
            }
            /// <summary>
            /// Enumerates StringsRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and key, then rebinds both column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                StringsDataTable cln = ((StringsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a StringsDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new StringsDataTable();
            }
            /// <summary>
            /// Rebinds Name and InheritName by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnInheritName = base.Columns["InheritName"];
            }
            /// <summary>
            /// Adds Name first, which AddStringValueRow reads as parent[0], then the flag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnInheritName = new global::System.Data.DataColumn("InheritName", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInheritName);
                // The true argument makes Name the primary key.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKStrings", new global::System.Data.DataColumn[] {
                            this.columnName}, true));
                this.columnName.AllowDBNull = false;
                this.columnName.Unique = true;
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnInheritName.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Returns a detached StringsRow with both cells DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringsRow NewStringsRow() {
                return ((StringsRow)(this.NewRow()));
            }
            /// <summary>
            /// Makes NewRow produce StringsRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new StringsRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use StringsRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(StringsRow);
            }
        }

        public partial class StringValueDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Three string column fields: Node, which links to a Strings set, and Name and Value.
            /// </summary>
            private global::System.Data.DataColumn columnNode;
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            /// <summary>
            /// Builds the StringValue table, which has no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringValueDataTable() {
                this.TableName = "StringValue";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal StringValueDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// Child column of StringsStringValue, holding the owning set's Name.
            /// </summary>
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
            /// <summary>
            /// Number of values across all sets.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as a StringValueRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringValueRow this[int index] {
                get {
                    return ((StringValueRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a StringValueRow made by NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddStringValueRow(StringValueRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// The parent set is passed as a row: parent Labels with ("Ok", "OK") gives Node
            /// Labels, Name Ok, Value OK. A set may hold the same Name twice, since nothing is
            /// unique.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringValueRow AddStringValueRow(StringsRow parentStringsRowByStringsStringValue, string Name, string Value) {
                StringValueRow rowStringValueRow = ((StringValueRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        null,
                        Name,
                        Value};
                // With no parent, Node stays DBNull and the value belongs to no set.
                if ((parentStringsRowByStringsStringValue != null)) {
                    columnValuesArray[0] = parentStringsRowByStringsStringValue[0];
                }
                // Stores the three values by position and adds the row.
                rowStringValueRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowStringValueRow);
                return rowStringValueRow;
            }
            /// <summary>
            /// Enumerates StringValueRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and rebinds the three column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                StringValueDataTable cln = ((StringValueDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a StringValueDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new StringValueDataTable();
            }
            /// <summary>
            /// Rebinds Node, Name and Value by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnNode = base.Columns["Node"];
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            /// <summary>
            /// Adds the three columns with no key or null rule, Node first to match
            /// AddStringValueRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Node is a string so it can hold a Strings Name.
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
            /// <summary>
            /// Makes NewRow produce StringValueRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new StringValueRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use StringValueRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(StringValueRow);
            }
        }

        public partial class IncludeFilePositionsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Two column fields: the integer ID key and a Name.
            /// </summary>
            private global::System.Data.DataColumn columnID;
            private global::System.Data.DataColumn columnName;
            /// <summary>
            /// Builds the IncludeFilePositions table with ID as its primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFilePositionsDataTable() {
                this.TableName = "IncludeFilePositions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IncludeFilePositionsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// The key column, and the parent column of IncludeFilePositionsIncludeFile.
            /// </summary>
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
            /// <summary>
            /// Number of positions, one per ID.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as an IncludeFilePositionsRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFilePositionsRow this[int index] {
                get {
                    return ((IncludeFilePositionsRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a row made by NewRow; its ID must be set and unused.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddIncludeFilePositionsRow(IncludeFilePositionsRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Adding ID 1 twice throws ConstraintException on the second call; the Name values may
            /// repeat.
            /// </summary>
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
            /// <summary>
            /// Enumerates IncludeFilePositionsRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and key, then rebinds ID and Name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                IncludeFilePositionsDataTable cln = ((IncludeFilePositionsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies an IncludeFilePositionsDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new IncludeFilePositionsDataTable();
            }
            /// <summary>
            /// Rebinds both column fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnName = base.Columns["Name"];
            }
            /// <summary>
            /// Adds ID first, which AddIncludeFileRow reads as parent[0], then Name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // ID is an int, matching IncludeFile.Position's type as the relation requires.
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnID);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                // The true argument makes ID the primary key.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKIncludeFilePositions", new global::System.Data.DataColumn[] {
                            this.columnID}, true));
                this.columnID.AllowDBNull = false;
                this.columnID.Unique = true;
                this.columnID.Namespace = "http://veltenor.com/Data.xsd";
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Makes NewRow produce IncludeFilePositionsRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IncludeFilePositionsRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use IncludeFilePositionsRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(IncludeFilePositionsRow);
            }
        }

        public partial class IncludeFileDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Three column fields: Node, the integer Position link, and File.
            /// </summary>
            private global::System.Data.DataColumn columnNode;
            private global::System.Data.DataColumn columnPosition;
            private global::System.Data.DataColumn columnFile;
            /// <summary>
            /// Builds the IncludeFile table, which has no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFileDataTable() {
                this.TableName = "IncludeFile";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IncludeFileDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// Node here is plain text with no relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NodeColumn {
                get {
                    return this.columnNode;
                }
            }
            /// <summary>
            /// Child column of the include-file relation, holding a position ID.
            /// </summary>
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
            /// <summary>
            /// Number of include files; several may share a position.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as an IncludeFileRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFileRow this[int index] {
                get {
                    return ((IncludeFileRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds an IncludeFileRow made by NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddIncludeFileRow(IncludeFileRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// The parent position fills the middle slot: Node "Body", position ID 2 and file
            /// "a.htm" give the row (Body, 2, a.htm).
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFileRow AddIncludeFileRow(string Node, IncludeFilePositionsRow parentIncludeFilePositionsRowByIncludeFilePositionsIncludeFile, string File) {
                IncludeFileRow rowIncludeFileRow = ((IncludeFileRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Node,
                        null,
                        File};
                // With no parent, Position stays DBNull.
                if ((parentIncludeFilePositionsRowByIncludeFilePositionsIncludeFile != null)) {
                    columnValuesArray[1] = parentIncludeFilePositionsRowByIncludeFilePositionsIncludeFile[0];
                }
                rowIncludeFileRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowIncludeFileRow);
                return rowIncludeFileRow;
            }
            /// <summary>
            /// Enumerates IncludeFileRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and rebinds the three column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                IncludeFileDataTable cln = ((IncludeFileDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies an IncludeFileDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new IncludeFileDataTable();
            }
            /// <summary>
            /// Rebinds Node, Position and File by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnNode = base.Columns["Node"];
                this.columnPosition = base.Columns["Position"];
                this.columnFile = base.Columns["File"];
            }
            /// <summary>
            /// Adds the three columns in the order AddIncludeFileRow fills them, with no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnNode = new global::System.Data.DataColumn("Node", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNode);
                // Position is an int, matching the ID it refers to.
                this.columnPosition = new global::System.Data.DataColumn("Position", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPosition);
                this.columnFile = new global::System.Data.DataColumn("File", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFile);
                this.columnNode.Namespace = "http://veltenor.com/Data.xsd";
                this.columnPosition.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFile.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Makes NewRow produce IncludeFileRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new IncludeFileRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use IncludeFileRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(IncludeFileRow);
            }
        }

        public partial class TopicTextLayoutDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Four column fields: three bool flags and an integer Position.
            /// </summary>
            private global::System.Data.DataColumn columnShowIndent;
            private global::System.Data.DataColumn columnNonscrolling;
            private global::System.Data.DataColumn columnIncludeTitle;
            private global::System.Data.DataColumn columnPosition;
            /// <summary>
            /// Builds the TopicTextLayout table, which has no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TopicTextLayoutDataTable() {
                this.TableName = "TopicTextLayout";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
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
            /// <summary>
            /// Number of rows; with no key, more than one can exist.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index, typically this[0] since nothing else finds a row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TopicTextLayoutRow this[int index] {
                get {
                    return ((TopicTextLayoutRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a TopicTextLayoutRow made by NewTopicTextLayoutRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddTopicTextLayoutRow(TopicTextLayoutRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Values go in as ShowIndent, Nonscrolling, IncludeTitle, Position; each call adds
            /// another row.
            /// </summary>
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
            /// <summary>
            /// Enumerates TopicTextLayoutRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and rebinds the four column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                TopicTextLayoutDataTable cln = ((TopicTextLayoutDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a TopicTextLayoutDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TopicTextLayoutDataTable();
            }
            /// <summary>
            /// Rebinds the four fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnShowIndent = base.Columns["ShowIndent"];
                this.columnNonscrolling = base.Columns["Nonscrolling"];
                this.columnIncludeTitle = base.Columns["IncludeTitle"];
                this.columnPosition = base.Columns["Position"];
            }
            /// <summary>
            /// Adds three bool columns and an int column with no constraints.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnShowIndent = new global::System.Data.DataColumn("ShowIndent", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnShowIndent);
                this.columnNonscrolling = new global::System.Data.DataColumn("Nonscrolling", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNonscrolling);
                this.columnIncludeTitle = new global::System.Data.DataColumn("IncludeTitle", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnIncludeTitle);
                // Position is stored as int; no relation ties it to the FramePosition table.
                this.columnPosition = new global::System.Data.DataColumn("Position", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPosition);
                this.columnShowIndent.Namespace = "http://veltenor.com/Data.xsd";
                this.columnNonscrolling.Namespace = "http://veltenor.com/Data.xsd";
                this.columnIncludeTitle.Namespace = "http://veltenor.com/Data.xsd";
                this.columnPosition.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Returns a detached row with all four cells DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public TopicTextLayoutRow NewTopicTextLayoutRow() {
                return ((TopicTextLayoutRow)(this.NewRow()));
            }
            /// <summary>
            /// Makes NewRow produce TopicTextLayoutRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TopicTextLayoutRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use TopicTextLayoutRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(TopicTextLayoutRow);
            }
        }

        public partial class MenuDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Column fields for Node, background colour, font, foreground colour, border use and
            /// border colour.
            /// </summary>
            private global::System.Data.DataColumn columnNode;
            private global::System.Data.DataColumn columnBgColor;
            private global::System.Data.DataColumn columnFont;
            private global::System.Data.DataColumn columnForeColor;
            private global::System.Data.DataColumn columnUseBorder;
            private global::System.Data.DataColumn columnBorderColor;
            /// <summary>
            /// Handler fields for the four typed row events: changing, changed, deleting and
            /// deleted.
            /// </summary>
            private MenuRowChangeEventHandler MenuRowChangingEvent;
            private MenuRowChangeEventHandler MenuRowChangedEvent;
            private MenuRowChangeEventHandler MenuRowDeletingEvent;
            private MenuRowChangeEventHandler MenuRowDeletedEvent;
            /// <summary>
            /// Builds the Menu table in the same way as the others.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MenuDataTable() {
                this.TableName = "Menu";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MenuDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// The Node column.
            /// </summary>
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
            /// <summary>
            /// Number of menu rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as a MenuRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public MenuRow this[int index] {
                get {
                    return ((MenuRow)(this.Rows[index]));
                }
            }
        }

        /// <summary>
        /// Signature of the typed Menu row events, which pass a MenuRowChangeEvent.
        /// </summary>
        public delegate void MenuRowChangeEventHandler(object sender, MenuRowChangeEvent e);

        /// <summary>
        /// Carries the affected MenuRow and the DataRowAction, such as Add, Change or Delete, that
        /// triggered the event.
        /// </summary>
        public class MenuRowChangeEvent : global::System.EventArgs {
            private MenuRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            /// <summary>
            /// Stores both values unchanged; they are read back through Row and Action.
            /// </summary>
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

        /// <summary>
        /// Signature of the typed Highlight row events.
        /// </summary>
        public delegate void HighlightRowChangeEventHandler(object sender, HighlightRowChangeEvent e);

        /// <summary>
        /// Carries the affected HighlightRow and the action, in the same way as MenuRowChangeEvent.
        /// </summary>
        public class HighlightRowChangeEvent : global::System.EventArgs {
            private HighlightRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            /// <summary>
            /// Stores the row and action for the read-only properties below.
            /// </summary>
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
            /// <summary>
            /// Column fields for breadcrumb flags, label, link separator, and a style and colour
            /// for each part.
            /// </summary>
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
            /// <summary>
            /// Handler fields for the four typed Breadcrumbs row events.
            /// </summary>
            private BreadcrumbsRowChangeEventHandler BreadcrumbsRowChangingEvent;
            private BreadcrumbsRowChangeEventHandler BreadcrumbsRowChangedEvent;
            private BreadcrumbsRowChangeEventHandler BreadcrumbsRowDeletingEvent;
            private BreadcrumbsRowChangeEventHandler BreadcrumbsRowDeletedEvent;
            /// <summary>
            /// Builds the Breadcrumbs table in the same way as the others.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BreadcrumbsDataTable() {
                this.TableName = "Breadcrumbs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BreadcrumbsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            /// <summary>
            /// The flag column read by BreadcrumbsRow.UseBreadcrumbs.
            /// </summary>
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
            /// <summary>
            /// Cached cast of the row's table, used by every property below.
            /// </summary>
            private BreadcrumbsDataTable tableBreadcrumbs;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BreadcrumbsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Only the Breadcrumbs table creates these rows, so this cast holds.
                this.tableBreadcrumbs = ((BreadcrumbsDataTable)(this.Table));
            }
            /// <summary>
            /// Every getter below follows one pattern: cast the cell and turn the
            /// InvalidCastException raised by DBNull into StrongTypingException naming the column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseBreadcrumbs {
                get {
                    // An unset flag throws here instead of reading as false.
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
            /// <summary>
            /// Throws when the inherit flag was never stored.
            /// </summary>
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
            /// <summary>
            /// Throws when no label text is stored.
            /// </summary>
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
            /// <summary>
            /// Each style property reads its own column; an unset one throws.
            /// </summary>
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
            /// <summary>
            /// An unset default-styles flag throws, like the other flags.
            /// </summary>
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
            /// <summary>
            /// Colour properties are strings; only NormalColor and HoverColor have Is/Set null
            /// helpers below.
            /// </summary>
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
            /// <summary>
            /// Throws when no separator text is stored.
            /// </summary>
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
            /// <summary>
            /// Throws when no label style is stored.
            /// </summary>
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
            /// <summary>
            /// Throws when the flag was never stored.
            /// </summary>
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
            /// <summary>
            /// True when NormalColor holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNormalColorNull() {
                return this.IsNull(this.tableBreadcrumbs.NormalColorColumn);
            }
            /// <summary>
            /// Clears NormalColor to DBNull; the NormalColor getter then throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNormalColorNull() {
                this[this.tableBreadcrumbs.NormalColorColumn] = global::System.Convert.DBNull;
            }
            /// <summary>
            /// True when HoverColor holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoverColorNull() {
                return this.IsNull(this.tableBreadcrumbs.HoverColorColumn);
            }
            /// <summary>
            /// Clears HoverColor to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoverColorNull() {
                this[this.tableBreadcrumbs.HoverColorColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        /// Signature of the typed Breadcrumbs row events.
        /// </summary>
        public delegate void BreadcrumbsRowChangeEventHandler(object sender, BreadcrumbsRowChangeEvent e);

        /// <summary>
        /// Carries the affected BreadcrumbsRow and the action that triggered the event.
        /// </summary>
        public class BreadcrumbsRowChangeEvent : global::System.EventArgs {
            private BreadcrumbsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            /// <summary>
            /// Stores the row and action for Row and Action.
            /// </summary>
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
            /// <summary>
            /// Runs the base deleting logic first, which raises the untyped RowDeleting event, then
            /// raises the typed event with the row cast to AltPictureStringsRow and the same
            /// action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                // The typed event fires only when a handler is attached.
                if ((this.AltPictureStringsRowDeletingEvent != null)) {
                    this.AltPictureStringsRowDeletingEvent(this, new AltPictureStringsRowChangeEvent(((AltPictureStringsRow)(e.Row)), e.Action));
                }
            }
        }

        /// <summary>
        /// Signature of the typed AltPictureStrings row events.
        /// </summary>
        public delegate void AltPictureStringsRowChangeEventHandler(object sender, AltPictureStringsRowChangeEvent e);

        /// <summary>
        /// Carries the affected AltPictureStringsRow and the action.
        /// </summary>
        public class AltPictureStringsRowChangeEvent : global::System.EventArgs {
            private AltPictureStringsRow eventRow;
            private global::System.Data.DataRowAction eventAction;
            /// <summary>
            /// Stores both values for the read-only properties.
            /// </summary>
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
            /// <summary>
            /// Four string column fields, one caption for each hot spot kind.
            /// </summary>
            private global::System.Data.DataColumn columnJump;
            private global::System.Data.DataColumn columnPopup;
            private global::System.Data.DataColumn columnExpandingText;
            private global::System.Data.DataColumn columnDropdownText;
            /// <summary>
            /// Builds the HotSpotTitles table, which has no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HotSpotTitlesDataTable() {
                this.TableName = "HotSpotTitles";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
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
            /// <summary>
            /// Number of rows; several may exist, as there is no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index, for example this[0].
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HotSpotTitlesRow this[int index] {
                get {
                    return ((HotSpotTitlesRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a HotSpotTitlesRow made by NewHotSpotTitlesRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddHotSpotTitlesRow(HotSpotTitlesRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Captions go in as Jump, Popup, ExpandingText, DropdownText; each call adds another
            /// row.
            /// </summary>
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
            /// <summary>
            /// Enumerates HotSpotTitlesRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and rebinds the four column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                HotSpotTitlesDataTable cln = ((HotSpotTitlesDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a HotSpotTitlesDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new HotSpotTitlesDataTable();
            }
            /// <summary>
            /// Rebinds the four caption fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnJump = base.Columns["Jump"];
                this.columnPopup = base.Columns["Popup"];
                this.columnExpandingText = base.Columns["ExpandingText"];
                this.columnDropdownText = base.Columns["DropdownText"];
            }
            /// <summary>
            /// Adds four string columns with no constraints, in AddHotSpotTitlesRow's order.
            /// </summary>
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
            /// <summary>
            /// Returns a detached row with all captions DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public HotSpotTitlesRow NewHotSpotTitlesRow() {
                return ((HotSpotTitlesRow)(this.NewRow()));
            }
            /// <summary>
            /// Makes NewRow produce HotSpotTitlesRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new HotSpotTitlesRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use HotSpotTitlesRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(HotSpotTitlesRow);
            }
        }

        public partial class OtherAccessibilityStringsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Ten string column fields: a found-many message and nine frame captions.
            /// </summary>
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
            /// <summary>
            /// Builds the OtherAccessibilityStrings table, which has no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OtherAccessibilityStringsDataTable() {
                this.TableName = "OtherAccessibilityStrings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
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
            /// <summary>
            /// Number of rows; nothing limits it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index as an OtherAccessibilityStringsRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OtherAccessibilityStringsRow this[int index] {
                get {
                    return ((OtherAccessibilityStringsRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a row made by NewOtherAccessibilityStringsRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddOtherAccessibilityStringsRow(OtherAccessibilityStringsRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// The ten strings follow column order, StringFoundMany first and FrameIndexResultList
            /// last.
            /// </summary>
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
            /// <summary>
            /// Enumerates OtherAccessibilityStringsRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and rebinds all ten column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                OtherAccessibilityStringsDataTable cln = ((OtherAccessibilityStringsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a new instance for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new OtherAccessibilityStringsDataTable();
            }
            /// <summary>
            /// Rebinds the ten fields by name.
            /// </summary>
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
            /// <summary>
            /// Adds ten string columns with no constraints, in the order the Add method fills them.
            /// </summary>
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
            /// <summary>
            /// Returns a detached row with every string DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public OtherAccessibilityStringsRow NewOtherAccessibilityStringsRow() {
                return ((OtherAccessibilityStringsRow)(this.NewRow()));
            }
            /// <summary>
            /// Makes NewRow produce OtherAccessibilityStringsRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new OtherAccessibilityStringsRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use OtherAccessibilityStringsRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(OtherAccessibilityStringsRow);
            }
        }

        public partial class FramePositionDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Column fields for a text Name and an integer Value.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            /// <summary>
            /// Builds the FramePosition table, which has no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FramePositionDataTable() {
                this.TableName = "FramePosition";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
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
            /// <summary>
            /// Number of name/value pairs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            /// <summary>
            /// Row at the index; with no key, this and enumeration are the only ways in.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public FramePositionRow this[int index] {
                get {
                    return ((FramePositionRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a FramePositionRow made by NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddFramePositionRow(FramePositionRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Adds a pair; ("Top", 1) twice stores two rows, since nothing enforces unique names.
            /// </summary>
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
            /// <summary>
            /// Enumerates FramePositionRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and rebinds Name and Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                FramePositionDataTable cln = ((FramePositionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a FramePositionDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FramePositionDataTable();
            }
            /// <summary>
            /// Rebinds both fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            /// <summary>
            /// Adds Name then Value with no constraints.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                // Value is stored as int, unlike the string Value of SizeType and Alignment.
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Makes NewRow produce FramePositionRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FramePositionRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use FramePositionRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(FramePositionRow);
            }
        }

        public partial class SizeTypeDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Column fields for the Name and Value strings.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            /// <summary>
            /// Builds the SizeType table, which has no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SizeTypeDataTable() {
                this.TableName = "SizeType";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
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
            /// <summary>
            /// Row at the index as a SizeTypeRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SizeTypeRow this[int index] {
                get {
                    return ((SizeTypeRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a SizeTypeRow made by NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddSizeTypeRow(SizeTypeRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Adds a name/value pair of strings; duplicate names are kept.
            /// </summary>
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
            /// <summary>
            /// Enumerates SizeTypeRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and rebinds both fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SizeTypeDataTable cln = ((SizeTypeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a SizeTypeDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SizeTypeDataTable();
            }
            /// <summary>
            /// Rebinds Name and Value by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            /// <summary>
            /// Adds two string columns with no constraints; no relation ties them to the HeightType
            /// or WidthType columns of Layout.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Makes NewRow produce SizeTypeRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SizeTypeRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use SizeTypeRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SizeTypeRow);
            }
        }

        public partial class AlignmentDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Column fields for the Name and Value strings.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            /// <summary>
            /// Builds the Alignment table, which has no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AlignmentDataTable() {
                this.TableName = "Alignment";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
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
            /// <summary>
            /// Row at the index as an AlignmentRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public AlignmentRow this[int index] {
                get {
                    return ((AlignmentRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds an AlignmentRow made by NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddAlignmentRow(AlignmentRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Adds a string pair; repeated names are allowed.
            /// </summary>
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
            /// <summary>
            /// Enumerates AlignmentRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and rebinds both fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                AlignmentDataTable cln = ((AlignmentDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies an AlignmentDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AlignmentDataTable();
            }
            /// <summary>
            /// Rebinds Name and Value by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            /// <summary>
            /// Adds two string columns with no constraints.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Makes NewRow produce AlignmentRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AlignmentRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use AlignmentRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(AlignmentRow);
            }
        }

        public partial class BackgroundRepeatDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Column fields for the Name and Value strings.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            /// <summary>
            /// Builds the BackgroundRepeat table, which has no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRepeatDataTable() {
                this.TableName = "BackgroundRepeat";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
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
            /// <summary>
            /// Row at the index as a BackgroundRepeatRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BackgroundRepeatRow this[int index] {
                get {
                    return ((BackgroundRepeatRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a BackgroundRepeatRow made by NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddBackgroundRepeatRow(BackgroundRepeatRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Adds a string pair; nothing checks it against values stored in Background.Repeat.
            /// </summary>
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
            /// <summary>
            /// Enumerates BackgroundRepeatRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and rebinds both fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                BackgroundRepeatDataTable cln = ((BackgroundRepeatDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a BackgroundRepeatDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new BackgroundRepeatDataTable();
            }
            /// <summary>
            /// Rebinds Name and Value by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            /// <summary>
            /// Adds two string columns with no constraints.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Makes NewRow produce BackgroundRepeatRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new BackgroundRepeatRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use BackgroundRepeatRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(BackgroundRepeatRow);
            }
        }

        public partial class CommandStyleDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            /// <summary>
            /// Column fields for a text Name and an integer Value.
            /// </summary>
            private global::System.Data.DataColumn columnName;
            private global::System.Data.DataColumn columnValue;
            /// <summary>
            /// Builds the CommandStyle table, which has no key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandStyleDataTable() {
                this.TableName = "CommandStyle";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            /// <summary>
            /// Copies name, prefix and capacity only.
            /// </summary>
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
            /// <summary>
            /// Row at the index as a CommandStyleRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public CommandStyleRow this[int index] {
                get {
                    return ((CommandStyleRow)(this.Rows[index]));
                }
            }
            /// <summary>
            /// Adds a CommandStyleRow made by NewRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddCommandStyleRow(CommandStyleRow row) {
                this.Rows.Add(row);
            }
            /// <summary>
            /// Adds a name with an int value; no relation ties that value to Command.Style or
            /// Command.ButtonStyle.
            /// </summary>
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
            /// <summary>
            /// Enumerates CommandStyleRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            /// <summary>
            /// Copies the structure and rebinds both fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                CommandStyleDataTable cln = ((CommandStyleDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            /// <summary>
            /// Supplies a CommandStyleDataTable for Clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CommandStyleDataTable();
            }
            /// <summary>
            /// Rebinds Name and Value by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnName = base.Columns["Name"];
                this.columnValue = base.Columns["Value"];
            }
            /// <summary>
            /// Adds Name then Value with no constraints, so duplicates and empty cells are allowed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnName);
                // Value is an int, the same type as the Command table's Style column.
                this.columnValue = new global::System.Data.DataColumn("Value", typeof(int), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnValue);
                this.columnName.Namespace = "http://veltenor.com/Data.xsd";
                this.columnValue.Namespace = "http://veltenor.com/Data.xsd";
            }
            /// <summary>
            /// Makes NewRow produce CommandStyleRow objects.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CommandStyleRow(builder);
            }
            /// <summary>
            /// Typed arrays for this table use CommandStyleRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(CommandStyleRow);
            }
        }
    }
}
