#pragma warning disable 1591

namespace C1.D2H.Gui.Themes {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("Data")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class Data : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class BreadcrumbsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn HoverColorColumn {
                get {
                    return this.columnHoverColor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LinkSeparatorColumn {
                get {
                    return this.columnLinkSeparator;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LabelStyleColumn {
                get {
                    return this.columnLabelStyle;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LinkSeparatorStyleColumn {
                get {
                    return this.columnLinkSeparatorStyle;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LabelColorColumn {
                get {
                    return this.columnLabelColor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn LinkSeparatorColorColumn {
                get {
                    return this.columnLinkSeparatorColor;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn IncludeCurrentTopicColumn {
                get {
                    return this.columnIncludeCurrentTopic;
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
            public BreadcrumbsRow this[int index] {
                get {
                    return ((BreadcrumbsRow)(this.Rows[index]));
                }
            }
            
            public event BreadcrumbsRowChangeEventHandler BreadcrumbsRowChanging;
            
            public event BreadcrumbsRowChangeEventHandler BreadcrumbsRowChanged;
            
            public event BreadcrumbsRowChangeEventHandler BreadcrumbsRowDeleting;
            
            public event BreadcrumbsRowChangeEventHandler BreadcrumbsRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddBreadcrumbsRow(BreadcrumbsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BreadcrumbsRow AddBreadcrumbsRow(bool UseBreadcrumbs, bool UseSeparator, bool InheritLabel, string Label, string ContentsOnlyStyle, string SelectedStyle, string NormalStyle, string HoverStyle, bool UseDefaultStyles, string ContentsOnlyColor, string SelectedColor, string NormalColor, string HoverColor, string LinkSeparator, string LabelStyle, string LinkSeparatorStyle, string LabelColor, string LinkSeparatorColor, bool IncludeCurrentTopic) {
                BreadcrumbsRow rowBreadcrumbsRow = ((BreadcrumbsRow)(this.NewRow()));
                rowBreadcrumbsRow.ItemArray = new object[] {
                        UseBreadcrumbs,
                        UseSeparator,
                        InheritLabel,
                        Label,
                        ContentsOnlyStyle,
                        SelectedStyle,
                        NormalStyle,
                        HoverStyle,
                        UseDefaultStyles,
                        ContentsOnlyColor,
                        SelectedColor,
                        NormalColor,
                        HoverColor,
                        LinkSeparator,
                        LabelStyle,
                        LinkSeparatorStyle,
                        LabelColor,
                        LinkSeparatorColor,
                        IncludeCurrentTopic};
                this.Rows.Add(rowBreadcrumbsRow);
                return rowBreadcrumbsRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                BreadcrumbsDataTable cln = ((BreadcrumbsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new BreadcrumbsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnUseBreadcrumbs = base.Columns["UseBreadcrumbs"];
                this.columnUseSeparator = base.Columns["UseSeparator"];
                this.columnInheritLabel = base.Columns["InheritLabel"];
                this.columnLabel = base.Columns["Label"];
                this.columnContentsOnlyStyle = base.Columns["ContentsOnlyStyle"];
                this.columnSelectedStyle = base.Columns["SelectedStyle"];
                this.columnNormalStyle = base.Columns["NormalStyle"];
                this.columnHoverStyle = base.Columns["HoverStyle"];
                this.columnUseDefaultStyles = base.Columns["UseDefaultStyles"];
                this.columnContentsOnlyColor = base.Columns["ContentsOnlyColor"];
                this.columnSelectedColor = base.Columns["SelectedColor"];
                this.columnNormalColor = base.Columns["NormalColor"];
                this.columnHoverColor = base.Columns["HoverColor"];
                this.columnLinkSeparator = base.Columns["LinkSeparator"];
                this.columnLabelStyle = base.Columns["LabelStyle"];
                this.columnLinkSeparatorStyle = base.Columns["LinkSeparatorStyle"];
                this.columnLabelColor = base.Columns["LabelColor"];
                this.columnLinkSeparatorColor = base.Columns["LinkSeparatorColor"];
                this.columnIncludeCurrentTopic = base.Columns["IncludeCurrentTopic"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnUseBreadcrumbs = new global::System.Data.DataColumn("UseBreadcrumbs", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseBreadcrumbs);
                this.columnUseSeparator = new global::System.Data.DataColumn("UseSeparator", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseSeparator);
                this.columnInheritLabel = new global::System.Data.DataColumn("InheritLabel", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnInheritLabel);
                this.columnLabel = new global::System.Data.DataColumn("Label", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLabel);
                this.columnContentsOnlyStyle = new global::System.Data.DataColumn("ContentsOnlyStyle", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnContentsOnlyStyle);
                this.columnSelectedStyle = new global::System.Data.DataColumn("SelectedStyle", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSelectedStyle);
                this.columnNormalStyle = new global::System.Data.DataColumn("NormalStyle", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNormalStyle);
                this.columnHoverStyle = new global::System.Data.DataColumn("HoverStyle", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHoverStyle);
                this.columnUseDefaultStyles = new global::System.Data.DataColumn("UseDefaultStyles", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseDefaultStyles);
                this.columnContentsOnlyColor = new global::System.Data.DataColumn("ContentsOnlyColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnContentsOnlyColor);
                this.columnSelectedColor = new global::System.Data.DataColumn("SelectedColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnSelectedColor);
                this.columnNormalColor = new global::System.Data.DataColumn("NormalColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNormalColor);
                this.columnHoverColor = new global::System.Data.DataColumn("HoverColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHoverColor);
                this.columnLinkSeparator = new global::System.Data.DataColumn("LinkSeparator", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLinkSeparator);
                this.columnLabelStyle = new global::System.Data.DataColumn("LabelStyle", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLabelStyle);
                this.columnLinkSeparatorStyle = new global::System.Data.DataColumn("LinkSeparatorStyle", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLinkSeparatorStyle);
                this.columnLabelColor = new global::System.Data.DataColumn("LabelColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLabelColor);
                this.columnLinkSeparatorColor = new global::System.Data.DataColumn("LinkSeparatorColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnLinkSeparatorColor);
                this.columnIncludeCurrentTopic = new global::System.Data.DataColumn("IncludeCurrentTopic", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnIncludeCurrentTopic);
                this.columnUseBreadcrumbs.Namespace = "http://vendor.example/Data.xsd";
                this.columnUseBreadcrumbs.DefaultValue = ((object)(false));
                this.columnUseSeparator.Namespace = "http://vendor.example/Data.xsd";
                this.columnUseSeparator.DefaultValue = ((object)(true));
                this.columnInheritLabel.Namespace = "http://vendor.example/Data.xsd";
                this.columnInheritLabel.DefaultValue = ((object)(true));
                this.columnLabel.Namespace = "http://vendor.example/Data.xsd";
                this.columnContentsOnlyStyle.Namespace = "http://vendor.example/Data.xsd";
                this.columnContentsOnlyStyle.DefaultValue = "Verdana, 8pt";
                this.columnSelectedStyle.Namespace = "http://vendor.example/Data.xsd";
                this.columnSelectedStyle.DefaultValue = "Verdana, 8pt";
                this.columnNormalStyle.Namespace = "http://vendor.example/Data.xsd";
                this.columnNormalStyle.DefaultValue = "Verdana, 8pt";
                this.columnHoverStyle.Namespace = "http://vendor.example/Data.xsd";
                this.columnHoverStyle.DefaultValue = "Verdana, 8pt";
                this.columnUseDefaultStyles.Namespace = "http://vendor.example/Data.xsd";
                this.columnUseDefaultStyles.DefaultValue = ((object)(false));
                this.columnContentsOnlyColor.Namespace = "http://vendor.example/Data.xsd";
                this.columnContentsOnlyColor.DefaultValue = "Black";
                this.columnSelectedColor.Namespace = "http://vendor.example/Data.xsd";
                this.columnSelectedColor.DefaultValue = "Purple";
                this.columnNormalColor.Namespace = "http://vendor.example/Data.xsd";
                this.columnNormalColor.DefaultValue = "Blue";
                this.columnHoverColor.Namespace = "http://vendor.example/Data.xsd";
                this.columnHoverColor.DefaultValue = "Red";
                this.columnLinkSeparator.Namespace = "http://vendor.example/Data.xsd";
                this.columnLinkSeparator.DefaultValue = " > ";
                this.columnLabelStyle.Namespace = "http://vendor.example/Data.xsd";
                this.columnLabelStyle.DefaultValue = "Verdana, 8pt";
                this.columnLinkSeparatorStyle.Namespace = "http://vendor.example/Data.xsd";
                this.columnLinkSeparatorStyle.DefaultValue = "Verdana, 8pt";
                this.columnLabelColor.Namespace = "http://vendor.example/Data.xsd";
                this.columnLabelColor.DefaultValue = "Black";
                this.columnLinkSeparatorColor.Namespace = "http://vendor.example/Data.xsd";
                this.columnLinkSeparatorColor.DefaultValue = "Black";
                this.columnIncludeCurrentTopic.Namespace = "http://vendor.example/Data.xsd";
                this.columnIncludeCurrentTopic.DefaultValue = ((object)(false));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public BreadcrumbsRow NewBreadcrumbsRow() {
                return ((BreadcrumbsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new BreadcrumbsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(BreadcrumbsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.BreadcrumbsRowChanged != null)) {
                    this.BreadcrumbsRowChanged(this, new BreadcrumbsRowChangeEvent(((BreadcrumbsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.BreadcrumbsRowChanging != null)) {
                    this.BreadcrumbsRowChanging(this, new BreadcrumbsRowChangeEvent(((BreadcrumbsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.BreadcrumbsRowDeleted != null)) {
                    this.BreadcrumbsRowDeleted(this, new BreadcrumbsRowChangeEvent(((BreadcrumbsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.BreadcrumbsRowDeleting != null)) {
                    this.BreadcrumbsRowDeleting(this, new BreadcrumbsRowChangeEvent(((BreadcrumbsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveBreadcrumbsRow(BreadcrumbsRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                Data ds = new Data();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "BreadcrumbsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class BackgroundRepeatRow : global::System.Data.DataRow {
            
            private BackgroundRepeatDataTable tableBackgroundRepeat;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BackgroundRepeatRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableBackgroundRepeat = ((BackgroundRepeatDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableBackgroundRepeat.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'BackgroundRepeat\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBackgroundRepeat.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    try {
                        return ((string)(this[this.tableBackgroundRepeat.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'BackgroundRepeat\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBackgroundRepeat.ValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableBackgroundRepeat.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableBackgroundRepeat.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableBackgroundRepeat.ValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableBackgroundRepeat.ValueColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class CommandStyleRow : global::System.Data.DataRow {
            
            private CommandStyleDataTable tableCommandStyle;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal CommandStyleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCommandStyle = ((CommandStyleDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableCommandStyle.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'CommandStyle\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommandStyle.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Value {
                get {
                    try {
                        return ((int)(this[this.tableCommandStyle.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'CommandStyle\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCommandStyle.ValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableCommandStyle.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableCommandStyle.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableCommandStyle.ValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableCommandStyle.ValueColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SizeTypeRow : global::System.Data.DataRow {
            
            private SizeTypeDataTable tableSizeType;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SizeTypeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSizeType = ((SizeTypeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableSizeType.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'SizeType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSizeType.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    try {
                        return ((string)(this[this.tableSizeType.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'SizeType\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSizeType.ValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableSizeType.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableSizeType.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableSizeType.ValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableSizeType.ValueColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class FramePositionRow : global::System.Data.DataRow {
            
            private FramePositionDataTable tableFramePosition;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal FramePositionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFramePosition = ((FramePositionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableFramePosition.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'FramePosition\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFramePosition.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Value {
                get {
                    try {
                        return ((int)(this[this.tableFramePosition.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'FramePosition\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFramePosition.ValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableFramePosition.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableFramePosition.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableFramePosition.ValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableFramePosition.ValueColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class BackgroundRow : global::System.Data.DataRow {
            
            private BackgroundDataTable tableBackground;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal BackgroundRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableBackground = ((BackgroundDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Node {
                get {
                    return ((string)(this[this.tableBackground.NodeColumn]));
                }
                set {
                    this[this.tableBackground.NodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Inherit {
                get {
                    try {
                        return ((bool)(this[this.tableBackground.InheritColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Inherit\' in table \'Background\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBackground.InheritColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseColor {
                get {
                    try {
                        return ((bool)(this[this.tableBackground.UseColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseColor\' in table \'Background\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBackground.UseColorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Color {
                get {
                    try {
                        return ((string)(this[this.tableBackground.ColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Color\' in table \'Background\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBackground.ColorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UsePicture {
                get {
                    try {
                        return ((bool)(this[this.tableBackground.UsePictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UsePicture\' in table \'Background\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBackground.UsePictureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Picture {
                get {
                    try {
                        return ((string)(this[this.tableBackground.PictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Picture\' in table \'Background\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBackground.PictureColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Repeat {
                get {
                    try {
                        return ((string)(this[this.tableBackground.RepeatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Repeat\' in table \'Background\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBackground.RepeatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool OnlyBody {
                get {
                    try {
                        return ((bool)(this[this.tableBackground.OnlyBodyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OnlyBody\' in table \'Background\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBackground.OnlyBodyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseBtnColor {
                get {
                    try {
                        return ((bool)(this[this.tableBackground.UseBtnColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseBtnColor\' in table \'Background\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBackground.UseBtnColorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BtnColor {
                get {
                    try {
                        return ((string)(this[this.tableBackground.BtnColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BtnColor\' in table \'Background\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableBackground.BtnColorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInheritNull() {
                return this.IsNull(this.tableBackground.InheritColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInheritNull() {
                this[this.tableBackground.InheritColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseColorNull() {
                return this.IsNull(this.tableBackground.UseColorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseColorNull() {
                this[this.tableBackground.UseColorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsColorNull() {
                return this.IsNull(this.tableBackground.ColorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetColorNull() {
                this[this.tableBackground.ColorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUsePictureNull() {
                return this.IsNull(this.tableBackground.UsePictureColumn);
            }
        }
    }
}

#pragma warning restore 1591
