#pragma warning disable 1591

namespace C1.D2H.Gui.Themes {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Data : global::System.Data.DataSet
    {
        public partial class MenuDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            ///Occurs after a MenuRow is changed.
            ///</summary>
            public event MenuRowChangeEventHandler MenuRowChanged
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                add
                {
                    this.MenuRowChangedEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                remove
                {
                    this.MenuRowChangedEvent -= value;
                }
            }

            /// <summary>
            ///Occurs before a MenuRow is deleted.
            ///</summary>
            public event MenuRowChangeEventHandler MenuRowDeleting
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                add
                {
                    this.MenuRowDeletingEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                remove
                {
                    this.MenuRowDeletingEvent -= value;
                }
            }

            /// <summary>
            ///Occurs after a MenuRow is deleted.
            ///</summary>
            public event MenuRowChangeEventHandler MenuRowDeleted
            {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                add
                {
                    this.MenuRowDeletedEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                remove
                {
                    this.MenuRowDeletedEvent -= value;
                }
            }

            /// <summary>
            ///Adds a MenuRow to the MenuDataTable.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddMenuRow(MenuRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            ///Adds a MenuRow to the MenuDataTable.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public MenuRow AddMenuRow(string Node, string BgColor, string Font, string ForeColor, bool UseBorder, string BorderColor) {
                MenuRow rowMenuRow = ((MenuRow)(this.NewRow()));
                rowMenuRow.ItemArray = new object[] {
                        Node,
                        BgColor,
                        Font,
                        ForeColor,
                        UseBorder,
                        BorderColor};
                this.Rows.Add(rowMenuRow);
                return rowMenuRow;
            }
            
            /// <summary>
            ///Gets MenuRow objects related to the data in columns Node
            ///of MenuDataTable nodes.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public MenuRow FindByNode(string Node) {
                return ((MenuRow)(this.Rows.Find(new object[] {
                            Node})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                MenuDataTable cln = ((MenuDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new MenuDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnNode = base.Columns["Node"];
                this.columnBgColor = base.Columns["BgColor"];
                this.columnFont = base.Columns["Font"];
                this.columnForeColor = base.Columns["ForeColor"];
                this.columnUseBorder = base.Columns["UseBorder"];
                this.columnBorderColor = base.Columns["BorderColor"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnNode = new global::System.Data.DataColumn("Node", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNode);
                this.columnBgColor = new global::System.Data.DataColumn("BgColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBgColor);
                this.columnFont = new global::System.Data.DataColumn("Font", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnFont);
                this.columnForeColor = new global::System.Data.DataColumn("ForeColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnForeColor);
                this.columnUseBorder = new global::System.Data.DataColumn("UseBorder", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnUseBorder);
                this.columnBorderColor = new global::System.Data.DataColumn("BorderColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBorderColor);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PKName", new global::System.Data.DataColumn[] {
                                this.columnNode}, true));
                this.columnNode.AllowDBNull = false;
                this.columnNode.Unique = true;
                this.columnNode.Namespace = "http://veltenor.com/Data.xsd";
                this.columnBgColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFont.Namespace = "http://veltenor.com/Data.xsd";
                this.columnFont.DefaultValue = "Verdana, 8pt";
                this.columnForeColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnUseBorder.Namespace = "http://veltenor.com/Data.xsd";
                this.columnBorderColor.Namespace = "http://veltenor.com/Data.xsd";
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public MenuRow NewMenuRow() {
#pragma warning disable 612, 618
                return ((MenuRow)(this.NewRow()));
#pragma warning restore 612, 618
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MenuRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(MenuRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.MenuRowChangedEvent != null)) {
                    this.MenuRowChangedEvent(this, new MenuRowChangeEvent(((MenuRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.MenuRowChangingEvent != null)) {
                    this.MenuRowChangingEvent(this, new MenuRowChangeEvent(((MenuRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.MenuRowDeletedEvent != null)) {
                    this.MenuRowDeletedEvent(this, new MenuRowChangeEvent(((MenuRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.MenuRowDeletingEvent != null)) {
                    this.MenuRowDeletingEvent(this, new MenuRowChangeEvent(((MenuRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            ///Removes a MenuRow from the MenuDataTable.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveMenuRow(MenuRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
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
                attribute2.FixedValue = "MenuDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class HighlightDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnNode;
            
            private global::System.Data.DataColumn columnForeColor;
            
            private global::System.Data.DataColumn columnBgColor;
            
            private global::System.Data.DataColumn columnShowHiglightCheckbox;

            private global::System.Data.DataColumn columnHighlightInitialState;

            private HighlightRowChangeEventHandler HighlightRowChangingEvent;

            private HighlightRowChangeEventHandler HighlightRowChangedEvent;

            private HighlightRowChangeEventHandler HighlightRowDeletingEvent;

            private HighlightRowChangeEventHandler HighlightRowDeletedEvent;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public HighlightDataTable() {
                this.TableName = "Highlight";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal HighlightDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected HighlightDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn NodeColumn {
                get {
                    return this.columnNode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ForeColorColumn {
                get {
                    return this.columnForeColor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn BgColorColumn {
                get {
                    return this.columnBgColor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn ShowHiglightCheckboxColumn {
                get {
                    return this.columnShowHiglightCheckbox;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn HighlightInitialStateColumn {
                get {
                    return this.columnHighlightInitialState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public HighlightRow this[int index] {
                get {
                    return ((HighlightRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            ///Occurs before a HighlightRow is changed.
            ///</summary>
            public event HighlightRowChangeEventHandler HighlightRowChanging {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                add {
                    this.HighlightRowChangingEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                remove {
                    this.HighlightRowChangingEvent -= value;
                }
            }
            
            /// <summary>
            ///Occurs after a HighlightRow is changed.
            ///</summary>
            public event HighlightRowChangeEventHandler HighlightRowChanged {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                add {
                    this.HighlightRowChangedEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                remove {
                    this.HighlightRowChangedEvent -= value;
                }
            }
            
            /// <summary>
            ///Occurs before a HighlightRow is deleted.
            ///</summary>
            public event HighlightRowChangeEventHandler HighlightRowDeleting {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                add {
                    this.HighlightRowDeletingEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                remove {
                    this.HighlightRowDeletingEvent -= value;
                }
            }
            
            /// <summary>
            ///Occurs after a HighlightRow is deleted.
            ///</summary>
            public event HighlightRowChangeEventHandler HighlightRowDeleted {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                add {
                    this.HighlightRowDeletedEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                remove {
                    this.HighlightRowDeletedEvent -= value;
                }
            }
            
            /// <summary>
            ///Adds a HighlightRow to the HighlightDataTable.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddHighlightRow(HighlightRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            ///Adds a HighlightRow to the HighlightDataTable.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public HighlightRow AddHighlightRow(string Node, string ForeColor, string BgColor, bool ShowHiglightCheckbox, bool HighlightInitialState) {
                HighlightRow rowHighlightRow = ((HighlightRow)(this.NewRow()));
                rowHighlightRow.ItemArray = new object[] {
                        Node,
                        ForeColor,
                        BgColor,
                        ShowHiglightCheckbox,
                        HighlightInitialState};
                this.Rows.Add(rowHighlightRow);
                return rowHighlightRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                HighlightDataTable cln = ((HighlightDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new HighlightDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnNode = base.Columns["Node"];
                this.columnForeColor = base.Columns["ForeColor"];
                this.columnBgColor = base.Columns["BgColor"];
                this.columnShowHiglightCheckbox = base.Columns["ShowHiglightCheckbox"];
                this.columnHighlightInitialState = base.Columns["HighlightInitialState"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnNode = new global::System.Data.DataColumn("Node", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnNode);
                this.columnForeColor = new global::System.Data.DataColumn("ForeColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnForeColor);
                this.columnBgColor = new global::System.Data.DataColumn("BgColor", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnBgColor);
                this.columnShowHiglightCheckbox = new global::System.Data.DataColumn("ShowHiglightCheckbox", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnShowHiglightCheckbox);
                this.columnHighlightInitialState = new global::System.Data.DataColumn("HighlightInitialState", typeof(bool), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnHighlightInitialState);
                this.columnNode.Namespace = "http://veltenor.com/Data.xsd";
                this.columnForeColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnBgColor.Namespace = "http://veltenor.com/Data.xsd";
                this.columnShowHiglightCheckbox.Namespace = "http://veltenor.com/Data.xsd";
                this.columnHighlightInitialState.Namespace = "http://veltenor.com/Data.xsd";
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public HighlightRow NewHighlightRow() {
#pragma warning disable 612, 618
                return ((HighlightRow)(this.NewRow()));
#pragma warning restore 612, 618
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new HighlightRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(HighlightRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.HighlightRowChangedEvent != null)) {
                    this.HighlightRowChangedEvent(this, new HighlightRowChangeEvent(((HighlightRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.HighlightRowChangingEvent != null)) {
                    this.HighlightRowChangingEvent(this, new HighlightRowChangeEvent(((HighlightRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.HighlightRowDeletedEvent != null)) {
                    this.HighlightRowDeletedEvent(this, new HighlightRowChangeEvent(((HighlightRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.HighlightRowDeletingEvent != null)) {
                    this.HighlightRowDeletingEvent(this, new HighlightRowChangeEvent(((HighlightRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            ///Removes a HighlightRow from the HighlightDataTable.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveHighlightRow(HighlightRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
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
                attribute2.FixedValue = "HighlightDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class AltPictureStringsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnPictAltClosedBookWithoutTopic;
            
            private global::System.Data.DataColumn columnPictAltOpenBookWithoutTopic;
            
            private global::System.Data.DataColumn columnPictAltClosedBookWithTopic;
            
            private global::System.Data.DataColumn columnPictAltOpenBookWithTopic;
            
            private global::System.Data.DataColumn columnPictAltTopic;

            private AltPictureStringsRowChangeEventHandler AltPictureStringsRowChangingEvent;

            private AltPictureStringsRowChangeEventHandler AltPictureStringsRowChangedEvent;

            private AltPictureStringsRowChangeEventHandler AltPictureStringsRowDeletingEvent;

            private AltPictureStringsRowChangeEventHandler AltPictureStringsRowDeletedEvent;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AltPictureStringsDataTable() {
                this.TableName = "AltPictureStrings";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal AltPictureStringsDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected AltPictureStringsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn PictAltClosedBookWithoutTopicColumn {
                get {
                    return this.columnPictAltClosedBookWithoutTopic;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn PictAltOpenBookWithoutTopicColumn {
                get {
                    return this.columnPictAltOpenBookWithoutTopic;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn PictAltClosedBookWithTopicColumn {
                get {
                    return this.columnPictAltClosedBookWithTopic;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn PictAltOpenBookWithTopicColumn {
                get {
                    return this.columnPictAltOpenBookWithTopic;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn PictAltTopicColumn {
                get {
                    return this.columnPictAltTopic;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AltPictureStringsRow this[int index] {
                get {
                    return ((AltPictureStringsRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            ///Occurs before a AltPictureStringsRow is changed.
            ///</summary>
            public event AltPictureStringsRowChangeEventHandler AltPictureStringsRowChanging {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                add {
                    this.AltPictureStringsRowChangingEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                remove {
                    this.AltPictureStringsRowChangingEvent -= value;
                }
            }
            
            /// <summary>
            ///Occurs after a AltPictureStringsRow is changed.
            ///</summary>
            public event AltPictureStringsRowChangeEventHandler AltPictureStringsRowChanged {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                add {
                    this.AltPictureStringsRowChangedEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                remove {
                    this.AltPictureStringsRowChangedEvent -= value;
                }
            }
            
            /// <summary>
            ///Occurs before a AltPictureStringsRow is deleted.
            ///</summary>
            public event AltPictureStringsRowChangeEventHandler AltPictureStringsRowDeleting {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                add {
                    this.AltPictureStringsRowDeletingEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                remove {
                    this.AltPictureStringsRowDeletingEvent -= value;
                }
            }
            
            /// <summary>
            ///Occurs after a AltPictureStringsRow is deleted.
            ///</summary>
            public event AltPictureStringsRowChangeEventHandler AltPictureStringsRowDeleted {
                [global::System.Diagnostics.DebuggerNonUserCode()]
                add {
                    this.AltPictureStringsRowDeletedEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCode()]
                remove {
                    this.AltPictureStringsRowDeletedEvent -= value;
                }
            }
            
            /// <summary>
            ///Adds a AltPictureStringsRow to the AltPictureStringsDataTable.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddAltPictureStringsRow(AltPictureStringsRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            ///Adds a AltPictureStringsRow to the AltPictureStringsDataTable.
            ///</summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AltPictureStringsRow AddAltPictureStringsRow(string PictAltClosedBookWithoutTopic, string PictAltOpenBookWithoutTopic, string PictAltClosedBookWithTopic, string PictAltOpenBookWithTopic, string PictAltTopic) {
                AltPictureStringsRow rowAltPictureStringsRow = ((AltPictureStringsRow)(this.NewRow()));
                rowAltPictureStringsRow.ItemArray = new object[] {
                        PictAltClosedBookWithoutTopic,
                        PictAltOpenBookWithoutTopic,
                        PictAltClosedBookWithTopic,
                        PictAltOpenBookWithTopic,
                        PictAltTopic};
                this.Rows.Add(rowAltPictureStringsRow);
                return rowAltPictureStringsRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                AltPictureStringsDataTable cln = ((AltPictureStringsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AltPictureStringsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnPictAltClosedBookWithoutTopic = base.Columns["PictAltClosedBookWithoutTopic"];
                this.columnPictAltOpenBookWithoutTopic = base.Columns["PictAltOpenBookWithoutTopic"];
                this.columnPictAltClosedBookWithTopic = base.Columns["PictAltClosedBookWithTopic"];
                this.columnPictAltOpenBookWithTopic = base.Columns["PictAltOpenBookWithTopic"];
                this.columnPictAltTopic = base.Columns["PictAltTopic"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnPictAltClosedBookWithoutTopic = new global::System.Data.DataColumn("PictAltClosedBookWithoutTopic", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPictAltClosedBookWithoutTopic);
                this.columnPictAltOpenBookWithoutTopic = new global::System.Data.DataColumn("PictAltOpenBookWithoutTopic", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPictAltOpenBookWithoutTopic);
                this.columnPictAltClosedBookWithTopic = new global::System.Data.DataColumn("PictAltClosedBookWithTopic", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPictAltClosedBookWithTopic);
                this.columnPictAltOpenBookWithTopic = new global::System.Data.DataColumn("PictAltOpenBookWithTopic", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPictAltOpenBookWithTopic);
                this.columnPictAltTopic = new global::System.Data.DataColumn("PictAltTopic", typeof(string), null, global::System.Data.MappingType.Attribute);
                base.Columns.Add(this.columnPictAltTopic);
                this.columnPictAltClosedBookWithoutTopic.Namespace = "http://veltenor.com/Data.xsd";
                this.columnPictAltOpenBookWithoutTopic.Namespace = "http://veltenor.com/Data.xsd";
                this.columnPictAltClosedBookWithTopic.Namespace = "http://veltenor.com/Data.xsd";
                this.columnPictAltOpenBookWithTopic.Namespace = "http://veltenor.com/Data.xsd";
                this.columnPictAltTopic.Namespace = "http://veltenor.com/Data.xsd";
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public AltPictureStringsRow NewAltPictureStringsRow() {
#pragma warning disable 612, 618
                return ((AltPictureStringsRow)(this.NewRow()));
#pragma warning restore 612, 618
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AltPictureStringsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(AltPictureStringsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.AltPictureStringsRowChangedEvent != null)) {
                    this.AltPictureStringsRowChangedEvent(this, new AltPictureStringsRowChangeEvent(((AltPictureStringsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.AltPictureStringsRowChangingEvent != null)) {
                    this.AltPictureStringsRowChangingEvent(this, new AltPictureStringsRowChangeEvent(((AltPictureStringsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.AltPictureStringsRowDeletedEvent != null)) {
                    this.AltPictureStringsRowDeletedEvent(this, new AltPictureStringsRowChangeEvent(((AltPictureStringsRow)(e.Row)), e.Action));
                }
            }
        }
    }
}

#pragma warning restore 1591
