/*
 * Gives typed access to the rows of a DataSet subclass named Data, for the tables IncludeFile,
 * IncludeFilePositions, Properties, Strings, StringValue, Message, TopicTextLayout, Menu,
 * Highlight and AltPictureStrings. Each row class keeps a reference to its own typed table and
 * uses that table's column objects to read and write cells. Most getters turn a failed cast into a
 * StrongTypingException that names the column and table, so callers should call the matching
 * IsXNull method before reading a column that may be empty. Named relations link
 * IncludeFilePositions rows to IncludeFile rows and Strings rows to StringValue rows, and each
 * link can be followed from either side.
 */
namespace C1.D2H.Gui.Themes {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class Data : global::System.Data.DataSet {
        public partial class IncludeFileRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Unboxes the cell to int, so a cell holding 3 returns 3. A DBNull cell cannot be
            /// unboxed to int and throws InvalidCastException, which the catch below rethrows as
            /// StrongTypingException. Call IsPositionNull first when the cell may be empty.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Position {
                get {
                    try {
                        return ((int)(this[this.tableIncludeFile.PositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // Any InvalidCastException from the cast is reported with this DBNull
                        // message, and the original exception is kept as the inner exception. A
                        // cell of the wrong type would therefore get the same wording.
                        throw new global::System.Data.StrongTypingException("The value for column \'Position\' in table \'IncludeFile\' is DBNull.", e);
                    }
                }
                set {
                    // Writing through the DataRow indexer lets the table check the column type and
                    // raise its column-change events. Call SetPositionNull to clear the cell,
                    // because an int cannot carry DBNull.
                    this[this.tableIncludeFile.PositionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string File {
                get {
                    try {
                        return ((string)(this[this.tableIncludeFile.FileColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'File\' in table \'IncludeFile\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIncludeFile.FileColumn] = value;
                }
            }
            
            /// <summary>
            /// Looks up the relation by its name in this table's ParentRelations on every call.
            /// GetParentRow returns the IncludeFilePositions row whose key matches this row's
            /// foreign-key value, or null when no such row exists.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFilePositionsRow IncludeFilePositionsRow {
                get {
                    return ((IncludeFilePositionsRow)(this.GetParentRow(this.Table.ParentRelations["IncludeFilePositionsIncludeFile"])));
                }
                set {
                    // SetParentRow stores the link as data: it copies the parent's key values into
                    // this row's child columns for the relation. After that, reading the property
                    // returns that parent, and the parent's GetIncludeFileRows includes this row.
                    this.SetParentRow(value, this.Table.ParentRelations["IncludeFilePositionsIncludeFile"]);
                }
            }
            
            /// <summary>
            /// Returns true only when the Node cell holds DBNull. Test this before using the cell's
            /// value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNodeNull() {
                return this.IsNull(this.tableIncludeFile.NodeColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is DBNull.Value, the marker that DataRow uses for an empty cell.
            /// IsNodeNull returns true after this call.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNodeNull() {
                this[this.tableIncludeFile.NodeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Use this as the guard before reading Position. For an empty cell the getter throws
            /// instead of returning a default such as 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPositionNull() {
                return this.IsNull(this.tableIncludeFile.PositionColumn);
            }
            
            /// <summary>
            /// Clears Position, which the int setter cannot do. Afterwards the Position getter
            /// throws until a number is written again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPositionNull() {
                this[this.tableIncludeFile.PositionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when File holds DBNull. An empty string counts as a value here, not as
            /// null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFileNull() {
                return this.IsNull(this.tableIncludeFile.FileColumn);
            }
            
            /// <summary>
            /// Clears the File cell. Afterwards the File getter throws StrongTypingException until
            /// a new string is written.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFileNull() {
                this[this.tableIncludeFile.FileColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class IncludeFilePositionsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the owning table, already cast to its typed class, so every accessor can reach
            /// IDColumn and NameColumn without casting Table again.
            /// </summary>
            private IncludeFilePositionsDataTable tableIncludeFilePositions;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal IncludeFilePositionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast throws if the row belongs to a table of a different type. The
                // constructor is internal and takes a DataRowBuilder, so rows of this type come
                // from the table's own row creation, not from callers.
                this.tableIncludeFilePositions = ((IncludeFilePositionsDataTable)(this.Table));
            }
            
            /// <summary>
            /// The cell is unboxed with no try/catch. A DBNull ID therefore surfaces as a raw
            /// InvalidCastException, not as StrongTypingException, and this class has no IsIDNull
            /// guard.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ID {
                get {
                    return ((int)(this[this.tableIncludeFilePositions.IDColumn]));
                }
                set {
                    // ID is the value that IncludeFile rows can refer to through the relation, so
                    // changing it can change which child rows GetIncludeFileRows finds.
                    this[this.tableIncludeFilePositions.IDColumn] = value;
                }
            }
            
            /// <summary>
            /// Name is optional: a DBNull cell makes this getter throw StrongTypingException, so
            /// check IsNameNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableIncludeFilePositions.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'IncludeFilePositions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableIncludeFilePositions.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when Name holds DBNull. This is the only safe test before calling the
            /// Name getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableIncludeFilePositions.NameColumn);
            }
            
            /// <summary>
            /// Stores DBNull in Name. Callers should then use IsNameNull rather than the getter to
            /// read the state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableIncludeFilePositions.NameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns the IncludeFile rows whose foreign key matches this row through the named
            /// relation, and an empty array when none match. The cast to IncludeFileRow[] works
            /// only if the child table builds arrays of its typed row class. This is the reverse of
            /// IncludeFileRow.IncludeFilePositionsRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public IncludeFileRow[] GetIncludeFileRows() {
                return ((IncludeFileRow[])(this.GetChildRows(this.Table.ChildRelations["IncludeFilePositionsIncludeFile"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PropertiesRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the owning Properties table, so accessors can use NameColumn and ValueColumn
            /// directly.
            /// </summary>
            private PropertiesDataTable tableProperties;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PropertiesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Fails with InvalidCastException if the row was built for a table that is not a
                // PropertiesDataTable.
                this.tableProperties = ((PropertiesDataTable)(this.Table));
            }
            
            /// <summary>
            /// Name is read without a guard: a DBNull cell throws a plain InvalidCastException. No
            /// IsNameNull method exists on this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableProperties.NameColumn]));
                }
                set {
                    this[this.tableProperties.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Value is the optional half of the pair. For example, a row with Name set and Value
            /// cleared throws StrongTypingException here but returns true from IsValueNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    try {
                        return ((string)(this[this.tableProperties.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'Properties\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableProperties.ValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when Value holds DBNull. Check this before reading Value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableProperties.ValueColumn);
            }
            
            /// <summary>
            /// Marks Value as empty while keeping Name, so the row stays in the table with no
            /// value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableProperties.ValueColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class StringsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the owning Strings table so the accessors and GetStringValueRows can use its
            /// columns.
            /// </summary>
            private StringsDataTable tableStrings;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal StringsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // A row attached to any other table type makes this cast throw during
                // construction.
                this.tableStrings = ((StringsDataTable)(this.Table));
            }
            
            /// <summary>
            /// Read without try/catch, so a DBNull Name throws InvalidCastException directly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableStrings.NameColumn]));
                }
                set {
                    this[this.tableStrings.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes the cell to bool: true or false come back as stored, and DBNull throws
            /// StrongTypingException. A missing value is not treated as false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool InheritName {
                get {
                    try {
                        return ((bool)(this[this.tableStrings.InheritNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InheritName\' in table \'Strings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableStrings.InheritNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Use this before reading InheritName, since an empty cell has no bool reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInheritNameNull() {
                return this.IsNull(this.tableStrings.InheritNameColumn);
            }
            
            /// <summary>
            /// Clears InheritName to DBNull. The bool setter cannot do this, because a bool value
            /// is always true or false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInheritNameNull() {
                this[this.tableStrings.InheritNameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Follows the StringsStringValue relation from parent to children and returns the
            /// matching StringValue rows. The array is empty when no StringValue row refers to this
            /// one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringValueRow[] GetStringValueRows() {
                return ((StringValueRow[])(this.GetChildRows(this.Table.ChildRelations["StringsStringValue"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class StringValueRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the owning StringValue table, so the accessors can reach the Node, Name and
            /// Value columns.
            /// </summary>
            private StringValueDataTable tableStringValue;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal StringValueRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Fails if the row's table is not a StringValueDataTable.
                this.tableStringValue = ((StringValueDataTable)(this.Table));
            }
            
            /// <summary>
            /// Node, Name and Value are each nullable on their own, and each getter throws
            /// StrongTypingException on DBNull. Check the matching IsXNull method for each column
            /// separately.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Node {
                get {
                    try {
                        return ((string)(this[this.tableStringValue.NodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Node\' in table \'StringValue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableStringValue.NodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Same guard rule as Node: an empty Name cell throws StrongTypingException and does
            /// not come back as null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableStringValue.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'StringValue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableStringValue.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Value is read as the raw stored string, with no trimming or conversion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    try {
                        return ((string)(this[this.tableStringValue.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'StringValue\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableStringValue.ValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Looks up the Strings parent through the StringsStringValue relation by name. Returns
            /// null when this row's key does not match any Strings row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public StringsRow StringsRow {
                get {
                    return ((StringsRow)(this.GetParentRow(this.Table.ParentRelations["StringsStringValue"])));
                }
                set {
                    // Writes the parent's key into this row's relation columns. The row then
                    // appears in that parent's GetStringValueRows result.
                    this.SetParentRow(value, this.Table.ParentRelations["StringsStringValue"]);
                }
            }
            
            /// <summary>
            /// Returns true when Node holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNodeNull() {
                return this.IsNull(this.tableStringValue.NodeColumn);
            }
            
            /// <summary>
            /// Clears Node only. Name and Value keep their contents.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNodeNull() {
                this[this.tableStringValue.NodeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when Name holds DBNull. Check it before reading Name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableStringValue.NameColumn);
            }
            
            /// <summary>
            /// Stores DBNull in Name. The Name getter throws until a string is written again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableStringValue.NameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when Value holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableStringValue.ValueColumn);
            }
            
            /// <summary>
            /// Clears Value to DBNull without removing the row or its link to the parent Strings
            /// row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableStringValue.ValueColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class MessageRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the owning Message table so the four string accessors can use its columns.
            /// </summary>
            private MessageDataTable tableMessage;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MessageRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast throws for a row whose table is not a MessageDataTable.
                this.tableMessage = ((MessageDataTable)(this.Table));
            }
            
            /// <summary>
            /// Windows is stored and returned as a plain string, and a DBNull cell throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Windows {
                get {
                    try {
                        return ((string)(this[this.tableMessage.WindowsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Windows\' in table \'Message\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMessage.WindowsColumn] = value;
                }
            }
            
            /// <summary>
            /// Name is nullable here, unlike Name in PropertiesRow and StringsRow. Check IsNameNull
            /// first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableMessage.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'Message\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMessage.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Caption is nullable. Read it only after IsCaptionNull returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Caption {
                get {
                    try {
                        return ((string)(this[this.tableMessage.CaptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Caption\' in table \'Message\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMessage.CaptionColumn] = value;
                }
            }
            
            /// <summary>
            /// Value follows the same rule: an empty cell throws rather than returning null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Value {
                get {
                    try {
                        return ((string)(this[this.tableMessage.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'Message\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMessage.ValueColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when Windows holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWindowsNull() {
                return this.IsNull(this.tableMessage.WindowsColumn);
            }
            
            /// <summary>
            /// Clears Windows. The other three columns are left as they are.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWindowsNull() {
                this[this.tableMessage.WindowsColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when Name holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableMessage.NameColumn);
            }
            
            /// <summary>
            /// Stores DBNull in Name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableMessage.NameColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when Caption holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCaptionNull() {
                return this.IsNull(this.tableMessage.CaptionColumn);
            }
            
            /// <summary>
            /// Stores DBNull in Caption. The Caption getter throws until a new string is set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCaptionNull() {
                this[this.tableMessage.CaptionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when Value holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableMessage.ValueColumn);
            }
            
            /// <summary>
            /// Clears Value to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableMessage.ValueColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TopicTextLayoutRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the owning TopicTextLayout table, so the three bool flags and Position can be
            /// read through its columns.
            /// </summary>
            private TopicTextLayoutDataTable tableTopicTextLayout;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TopicTextLayoutRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Fails if the row's table is not a TopicTextLayoutDataTable.
                this.tableTopicTextLayout = ((TopicTextLayoutDataTable)(this.Table));
            }
            
            /// <summary>
            /// The flag is unboxed to bool. An unset cell throws StrongTypingException rather than
            /// reading as false, so check IsShowIndentNull when a default is wanted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowIndent {
                get {
                    try {
                        return ((bool)(this[this.tableTopicTextLayout.ShowIndentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowIndent\' in table \'TopicTextLayout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopicTextLayout.ShowIndentColumn] = value;
                }
            }
            
            /// <summary>
            /// Same pattern as ShowIndent: a stored true or false is returned as is, and DBNull
            /// throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Nonscrolling {
                get {
                    try {
                        return ((bool)(this[this.tableTopicTextLayout.NonscrollingColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Nonscrolling\' in table \'TopicTextLayout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopicTextLayout.NonscrollingColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the stored flag. An empty cell throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IncludeTitle {
                get {
                    try {
                        return ((bool)(this[this.tableTopicTextLayout.IncludeTitleColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IncludeTitle\' in table \'TopicTextLayout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopicTextLayout.IncludeTitleColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes to int. For example, a stored 2 returns 2, while an empty cell throws and
            /// does not return 0.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Position {
                get {
                    try {
                        return ((int)(this[this.tableTopicTextLayout.PositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Position\' in table \'TopicTextLayout\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopicTextLayout.PositionColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when ShowIndent holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowIndentNull() {
                return this.IsNull(this.tableTopicTextLayout.ShowIndentColumn);
            }
            
            /// <summary>
            /// Clears ShowIndent, which is the only way to leave the flag unset.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowIndentNull() {
                this[this.tableTopicTextLayout.ShowIndentColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when Nonscrolling holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNonscrollingNull() {
                return this.IsNull(this.tableTopicTextLayout.NonscrollingColumn);
            }
            
            /// <summary>
            /// Stores DBNull in Nonscrolling.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNonscrollingNull() {
                this[this.tableTopicTextLayout.NonscrollingColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when IncludeTitle holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIncludeTitleNull() {
                return this.IsNull(this.tableTopicTextLayout.IncludeTitleColumn);
            }
            
            /// <summary>
            /// Stores DBNull in IncludeTitle.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIncludeTitleNull() {
                this[this.tableTopicTextLayout.IncludeTitleColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when Position holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPositionNull() {
                return this.IsNull(this.tableTopicTextLayout.PositionColumn);
            }
            
            /// <summary>
            /// Clears Position. The int setter cannot express an empty value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPositionNull() {
                this[this.tableTopicTextLayout.PositionColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class MenuRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the owning Menu table so the accessors can reach its colour, font and border
            /// columns.
            /// </summary>
            private MenuDataTable tableMenu;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal MenuRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast throws if the row's table is not a MenuDataTable.
                this.tableMenu = ((MenuDataTable)(this.Table));
            }
            
            /// <summary>
            /// Node is read without a guard and has no IsNodeNull method, so DBNull here throws a
            /// plain InvalidCastException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Node {
                get {
                    return ((string)(this[this.tableMenu.NodeColumn]));
                }
                set {
                    this[this.tableMenu.NodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Colours are stored as strings and returned unparsed. Turning the text into a colour
            /// is left to the caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BgColor {
                get {
                    try {
                        return ((string)(this[this.tableMenu.BgColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BgColor\' in table \'Menu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMenu.BgColorColumn] = value;
                }
            }
            
            /// <summary>
            /// Font is also returned as its stored text. An empty cell throws
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Font {
                get {
                    try {
                        return ((string)(this[this.tableMenu.FontColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Font\' in table \'Menu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMenu.FontColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the stored text. Check IsForeColorNull first, because DBNull throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ForeColor {
                get {
                    try {
                        return ((string)(this[this.tableMenu.ForeColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ForeColor\' in table \'Menu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMenu.ForeColorColumn] = value;
                }
            }
            
            /// <summary>
            /// Unboxes to bool. DBNull throws StrongTypingException rather than reading as false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseBorder {
                get {
                    try {
                        return ((bool)(this[this.tableMenu.UseBorderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseBorder\' in table \'Menu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMenu.UseBorderColumn] = value;
                }
            }
            
            /// <summary>
            /// BorderColor is a separate nullable string. Setting UseBorder does not fill or clear
            /// it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BorderColor {
                get {
                    try {
                        return ((string)(this[this.tableMenu.BorderColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BorderColor\' in table \'Menu\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMenu.BorderColorColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when BgColor holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBgColorNull() {
                return this.IsNull(this.tableMenu.BgColorColumn);
            }
            
            /// <summary>
            /// Clears BgColor to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBgColorNull() {
                this[this.tableMenu.BgColorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when Font holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFontNull() {
                return this.IsNull(this.tableMenu.FontColumn);
            }
            
            /// <summary>
            /// Clears Font.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFontNull() {
                this[this.tableMenu.FontColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when ForeColor holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsForeColorNull() {
                return this.IsNull(this.tableMenu.ForeColorColumn);
            }
            
            /// <summary>
            /// Clears ForeColor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetForeColorNull() {
                this[this.tableMenu.ForeColorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when UseBorder holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseBorderNull() {
                return this.IsNull(this.tableMenu.UseBorderColumn);
            }
            
            /// <summary>
            /// Leaves UseBorder unset, which is neither true nor false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseBorderNull() {
                this[this.tableMenu.UseBorderColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when BorderColor holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBorderColorNull() {
                return this.IsNull(this.tableMenu.BorderColorColumn);
            }
            
            /// <summary>
            /// Clears BorderColor. UseBorder keeps its value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBorderColorNull() {
                this[this.tableMenu.BorderColorColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class HighlightRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the owning Highlight table so the accessors can use its columns.
            /// </summary>
            private HighlightDataTable tableHighlight;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal HighlightRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Fails with InvalidCastException if the row's table is not a HighlightDataTable.
                this.tableHighlight = ((HighlightDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unlike MenuRow.Node, this Node is guarded: DBNull throws StrongTypingException, and
            /// IsNodeNull is available.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Node {
                get {
                    try {
                        return ((string)(this[this.tableHighlight.NodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Node\' in table \'Highlight\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHighlight.NodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the colour text as stored. An empty cell throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ForeColor {
                get {
                    try {
                        return ((string)(this[this.tableHighlight.ForeColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ForeColor\' in table \'Highlight\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHighlight.ForeColorColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the colour text as stored. Check IsBgColorNull before reading.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BgColor {
                get {
                    try {
                        return ((string)(this[this.tableHighlight.BgColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BgColor\' in table \'Highlight\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHighlight.BgColorColumn] = value;
                }
            }
            
            /// <summary>
            /// The bool is unboxed from the ShowHiglightCheckbox column, with the name spelled as
            /// it stands. DBNull throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool ShowHiglightCheckbox {
                get {
                    try {
                        return ((bool)(this[this.tableHighlight.ShowHiglightCheckboxColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ShowHiglightCheckbox\' in table \'Highlight\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHighlight.ShowHiglightCheckboxColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the stored flag. An unset cell throws instead of reading as false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool HighlightInitialState {
                get {
                    try {
                        return ((bool)(this[this.tableHighlight.HighlightInitialStateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HighlightInitialState\' in table \'Highlight\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableHighlight.HighlightInitialStateColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when Node holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNodeNull() {
                return this.IsNull(this.tableHighlight.NodeColumn);
            }
            
            /// <summary>
            /// Clears Node to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNodeNull() {
                this[this.tableHighlight.NodeColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when ForeColor holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsForeColorNull() {
                return this.IsNull(this.tableHighlight.ForeColorColumn);
            }
            
            /// <summary>
            /// Clears ForeColor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetForeColorNull() {
                this[this.tableHighlight.ForeColorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when BgColor holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBgColorNull() {
                return this.IsNull(this.tableHighlight.BgColorColumn);
            }
            
            /// <summary>
            /// Clears BgColor.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBgColorNull() {
                this[this.tableHighlight.BgColorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when ShowHiglightCheckbox holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsShowHiglightCheckboxNull() {
                return this.IsNull(this.tableHighlight.ShowHiglightCheckboxColumn);
            }
            
            /// <summary>
            /// Leaves ShowHiglightCheckbox unset, which is neither true nor false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetShowHiglightCheckboxNull() {
                this[this.tableHighlight.ShowHiglightCheckboxColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when HighlightInitialState holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHighlightInitialStateNull() {
                return this.IsNull(this.tableHighlight.HighlightInitialStateColumn);
            }
            
            /// <summary>
            /// Clears HighlightInitialState to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHighlightInitialStateNull() {
                this[this.tableHighlight.HighlightInitialStateColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class AltPictureStringsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Holds the owning AltPictureStrings table, whose five string columns are reached
            /// through it.
            /// </summary>
            private AltPictureStringsDataTable tableAltPictureStrings;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal AltPictureStringsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast throws if the row's table is not an AltPictureStringsDataTable.
                this.tableAltPictureStrings = ((AltPictureStringsDataTable)(this.Table));
            }
            
            /// <summary>
            /// Each of the five picture strings is a separate nullable column. The getter throws
            /// StrongTypingException on DBNull, and the message is built from joined literals.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PictAltClosedBookWithoutTopic {
                get {
                    try {
                        return ((string)(this[this.tableAltPictureStrings.PictAltClosedBookWithoutTopicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PictAltClosedBookWithoutTopic\' in table \'AltPictureStrings\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableAltPictureStrings.PictAltClosedBookWithoutTopicColumn] = value;
                }
            }
            
            /// <summary>
            /// Same read rule as above for the open-book-without-topic text.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PictAltOpenBookWithoutTopic {
                get {
                    try {
                        return ((string)(this[this.tableAltPictureStrings.PictAltOpenBookWithoutTopicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PictAltOpenBookWithoutTopic\' in table \'AltPictureStrings\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableAltPictureStrings.PictAltOpenBookWithoutTopicColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the stored text. An empty cell throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PictAltClosedBookWithTopic {
                get {
                    try {
                        return ((string)(this[this.tableAltPictureStrings.PictAltClosedBookWithTopicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PictAltClosedBookWithTopic\' in table \'AltPictureStrings\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableAltPictureStrings.PictAltClosedBookWithTopicColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the stored text. An empty cell throws, and this class offers no IsNull
            /// helper for this column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PictAltOpenBookWithTopic {
                get {
                    try {
                        return ((string)(this[this.tableAltPictureStrings.PictAltOpenBookWithTopicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PictAltOpenBookWithTopic\' in table \'AltPictureStrings\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableAltPictureStrings.PictAltOpenBookWithTopicColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns the stored text. A DBNull cell throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PictAltTopic {
                get {
                    try {
                        return ((string)(this[this.tableAltPictureStrings.PictAltTopicColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PictAltTopic\' in table \'AltPictureStrings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAltPictureStrings.PictAltTopicColumn] = value;
                }
            }
            
            /// <summary>
            /// Returns true when PictAltClosedBookWithoutTopic holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPictAltClosedBookWithoutTopicNull() {
                return this.IsNull(this.tableAltPictureStrings.PictAltClosedBookWithoutTopicColumn);
            }
            
            /// <summary>
            /// Clears PictAltClosedBookWithoutTopic. The other four picture strings are unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPictAltClosedBookWithoutTopicNull() {
                this[this.tableAltPictureStrings.PictAltClosedBookWithoutTopicColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PictAltOpenBookWithoutTopic holds DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPictAltOpenBookWithoutTopicNull() {
                return this.IsNull(this.tableAltPictureStrings.PictAltOpenBookWithoutTopicColumn);
            }
            
            /// <summary>
            /// Clears PictAltOpenBookWithoutTopic to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPictAltOpenBookWithoutTopicNull() {
                this[this.tableAltPictureStrings.PictAltOpenBookWithoutTopicColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true when PictAltClosedBookWithTopic holds DBNull. Use it before reading
            /// that property.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPictAltClosedBookWithTopicNull() {
                return this.IsNull(this.tableAltPictureStrings.PictAltClosedBookWithTopicColumn);
            }
        }
    }
}
#pragma warning restore 1591
