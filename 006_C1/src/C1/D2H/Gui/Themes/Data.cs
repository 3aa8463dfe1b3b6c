/*
 * Defines typed row classes nested in the Data data set for theme settings: alternate picture
 * strings, hot-spot titles, other accessibility strings and toolbar options. Each row class keeps
 * a reference to its owning typed table, captured once in an internal constructor when that table
 * builds the row. Every accessor reads and writes the DataRow storage through that table's column
 * objects. Most getters cast the stored object to string, int or bool and turn the
 * InvalidCastException that a DBNull value causes into a StrongTypingException; the IsXNull
 * methods let a caller test first, and the SetXNull methods clear a cell. Setters write straight
 * through the DataRow indexer, so change tracking, edit state, column type checks and null rules
 * all come from the owning table.
 */
namespace C1.D2H.Gui.Themes {
    
    
    public partial class Data : global::System.Data.DataSet {
        
        public partial class AltPictureStringsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Stores Convert.DBNull, the DBNull.Value singleton, in the closed-book-with-topic
            /// column, after which IsNull on that column reports true. If the column has
            /// AllowDBNull set to false, the DataRow indexer rejects the write with
            /// NoNullAllowedException instead.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPictAltClosedBookWithTopicNull() {
                // The column object comes from tableAltPictureStrings rather than a name lookup,
                // so the write touches exactly that column of this row and no other.
                this[this.tableAltPictureStrings.PictAltClosedBookWithTopicColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns true only when the open-book-with-topic cell holds DBNull. DataRow.IsNull
            /// reads the default version of the row: the proposed value during an edit, otherwise
            /// the current one. On a deleted row it throws DeletedRowInaccessibleException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPictAltOpenBookWithTopicNull() {
                // An empty string is a real value, not DBNull, so a cell set to "" makes this
                // return false.
                return this.IsNull(this.tableAltPictureStrings.PictAltOpenBookWithTopicColumn);
            }
            
            /// <summary>
            /// Writing DBNull goes through the same indexer as an ordinary value. It raises
            /// ColumnChanging and ColumnChanged on the table and moves an Unchanged row to
            /// Modified, just as a normal assignment does.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPictAltOpenBookWithTopicNull() {
                this[this.tableAltPictureStrings.PictAltOpenBookWithTopicColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks the topic picture string for DBNull. A DBNull cell can't be cast to string,
            /// so callers that read the raw value should test this first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPictAltTopicNull() {
                return this.IsNull(this.tableAltPictureStrings.PictAltTopicColumn);
            }
            
            /// <summary>
            /// Clears only the topic column; the other picture-string columns of this row keep
            /// whatever they hold.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPictAltTopicNull() {
                this[this.tableAltPictureStrings.PictAltTopicColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class HotSpotTitlesRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed owner table, assigned once in the constructor. Every accessor below gets its
            /// column objects (JumpColumn, PopupColumn and so on) from here instead of looking
            /// columns up by name on each call.
            /// </summary>
            private HotSpotTitlesDataTable tableHotSpotTitles;
            
            /// <summary>
            /// Rows of this type are built by their table: DataTable passes a DataRowBuilder when
            /// NewRow or a load creates a record, and base(rb) attaches the row to that table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal HotSpotTitlesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // The cast succeeds only when the owning table is a HotSpotTitlesDataTable. For
                // any other table type it throws InvalidCastException, so the typed field can't
                // point at a table of the wrong shape.
                this.tableHotSpotTitles = ((HotSpotTitlesDataTable)(this.Table));
            }
            
            /// <summary>
            /// Jump title text. The getter casts the stored object to string; a DBNull cell makes
            /// that cast throw InvalidCastException, which is rethrown as StrongTypingException
            /// with the original as InnerException. Check IsJumpNull first to avoid the exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Jump {
                get {
                    try {
                        // A string held in the cell is returned as is, with no trimming or
                        // conversion.
                        return ((string)(this[this.tableHotSpotTitles.JumpColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // StrongTypingException derives from DataException, so a caller can catch
                        // one System.Data exception type for a null read on any typed column in
                        // this data set.
                        throw new global::System.Data.StrongTypingException("The value for column \'Jump\' in table \'HotSpotTitles\' is DBNull.", e);
                    }
                }
                // Writes straight through the indexer with no validation in the row. An empty
                // string is stored as an empty string and is not treated as null by IsJumpNull.
                set {
                    this[this.tableHotSpotTitles.JumpColumn] = value;
                }
            }
            
            /// <summary>
            /// Same read pattern as Jump, for the popup title. Reading Popup on a freshly added row
            /// whose Popup was never set, and whose column has no DefaultValue, throws
            /// StrongTypingException, because new rows start with DBNull there.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Popup {
                get {
                    try {
                        // The indexer returns the proposed value while the row is inside
                        // BeginEdit, so a value set earlier in the same edit is what this cast
                        // sees.
                        return ((string)(this[this.tableHotSpotTitles.PopupColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Popup\' in table \'HotSpotTitles\' is DBNull.", e);
                    }
                }
                // Inside BeginEdit/EndEdit the assignment is held as a proposed value until
                // EndEdit; outside an edit it is applied at once and change events fire
                // immediately.
                set {
                    this[this.tableHotSpotTitles.PopupColumn] = value;
                }
            }
            
            /// <summary>
            /// Expanding-text title. Like the other three titles it has its own Is/Set null pair,
            /// so any subset of the four titles can be set while the rest stay DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ExpandingText {
                get {
                    try {
                        // Only InvalidCastException is caught around this read. Other failures
                        // from the indexer, such as DeletedRowInaccessibleException on a deleted
                        // row, pass through unchanged.
                        return ((string)(this[this.tableHotSpotTitles.ExpandingTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ExpandingText\' in table \'HotSpotTitles\' is DBNull.", e);
                    }
                }
                // The setter does not check the other title columns; setting ExpandingText leaves
                // Jump, Popup and DropdownText as they were.
                set {
                    this[this.tableHotSpotTitles.ExpandingTextColumn] = value;
                }
            }
            
            /// <summary>
            /// Drop-down title text; reading it has the same DBNull-to-StrongTypingException
            /// behaviour as the other title getters.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DropdownText {
                get {
                    try {
                        return ((string)(this[this.tableHotSpotTitles.DropdownTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DropdownText\' in table \'HotSpotTitles\' is DBNull.", e);
                    }
                }
                // The column's DataType decides what the indexer accepts. With a string column, a
                // string is stored directly and the row does no conversion of its own.
                set {
                    this[this.tableHotSpotTitles.DropdownTextColumn] = value;
                }
            }
            
            /// <summary>
            /// True only for DBNull, so it works as the guard before reading Jump, for example: if
            /// (!row.IsJumpNull()) text = row.Jump;
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsJumpNull() {
                return this.IsNull(this.tableHotSpotTitles.JumpColumn);
            }
            
            /// <summary>
            /// After this call IsJumpNull returns true and the Jump getter throws
            /// StrongTypingException until a string is assigned again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetJumpNull() {
                this[this.tableHotSpotTitles.JumpColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks the popup title cell for DBNull using the current or proposed version,
            /// whichever the row is in.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPopupNull() {
                return this.IsNull(this.tableHotSpotTitles.PopupColumn);
            }
            
            /// <summary>
            /// Clearing Popup marks the row as changed like any other write, so a later
            /// AcceptChanges or RejectChanges treats it the same way.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPopupNull() {
                this[this.tableHotSpotTitles.PopupColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Returns whether the expanding-text cell holds DBNull, which is the case the
            /// ExpandingText getter can't return as a string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsExpandingTextNull() {
                return this.IsNull(this.tableHotSpotTitles.ExpandingTextColumn);
            }
            
            /// <summary>
            /// Resets only ExpandingText to DBNull; the getter for it then throws until a new
            /// string is set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetExpandingTextNull() {
                this[this.tableHotSpotTitles.ExpandingTextColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Tests the drop-down text cell; a value of "" counts as present and returns false
            /// here.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDropdownTextNull() {
                return this.IsNull(this.tableHotSpotTitles.DropdownTextColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the drop-down text column. A column with AllowDBNull false turns
            /// this into NoNullAllowedException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDropdownTextNull() {
                this[this.tableHotSpotTitles.DropdownTextColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class OtherAccessibilityStringsRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed owner table for accessibility strings, fixed at construction. All ten string
            /// columns below are reached through its column properties.
            /// </summary>
            private OtherAccessibilityStringsDataTable tableOtherAccessibilityStrings;
            
            /// <summary>
            /// Called by the owning table with its DataRowBuilder; base(rb) ties the row to that
            /// table before the typed reference is taken.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal OtherAccessibilityStringsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Casting this.Table here, once, means each accessor uses the typed column
                // properties without casting on every read.
                this.tableOtherAccessibilityStrings = ((OtherAccessibilityStringsDataTable)(this.Table));
            }
            
            /// <summary>
            /// Accessibility string for a many-results case. The getter returns the stored string;
            /// a DBNull cell surfaces as StrongTypingException naming the column and table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string StringFoundMany {
                get {
                    try {
                        return ((string)(this[this.tableOtherAccessibilityStrings.StringFoundManyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        // The two literals form one constant message; splitting them only keeps
                        // the source line short and changes nothing at run time.
                        throw new global::System.Data.StrongTypingException("The value for column \'StringFoundMany\' in table \'OtherAccessibilityStrings\' is DB" +
                                "Null.", e);
                    }
                }
                // Stores the value through the indexer; column change events fire on the table
                // before and after the write.
                set {
                    this[this.tableOtherAccessibilityStrings.StringFoundManyColumn] = value;
                }
            }
            
            /// <summary>
            /// Topic frame text. Same typed-read rule: test IsFrameTopicTextNull before reading to
            /// avoid the exception on DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FrameTopicText {
                get {
                    try {
                        return ((string)(this[this.tableOtherAccessibilityStrings.FrameTopicTextColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FrameTopicText\' in table \'OtherAccessibilityStrings\' is DB" +
                                "Null.", e);
                    }
                }
                // No check in the row ties this column to any other, so each frame string is set
                // independently.
                set {
                    this[this.tableOtherAccessibilityStrings.FrameTopicTextColumn] = value;
                }
            }
            
            /// <summary>
            /// Navigation-panes frame string, read by casting the cell to string and wrapping a
            /// failed cast in StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FrameNavigationPanes {
                get {
                    try {
                        return ((string)(this[this.tableOtherAccessibilityStrings.FrameNavigationPanesColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FrameNavigationPanes\' in table \'OtherAccessibilityStrings" +
                                "\' is DBNull.", e);
                    }
                }
                // Outside an edit this write commits at once and moves an Unchanged row to
                // Modified.
                set {
                    this[this.tableOtherAccessibilityStrings.FrameNavigationPanesColumn] = value;
                }
            }
            
            /// <summary>
            /// Topic-navigation frame string. The getter never returns null for DBNull; it throws,
            /// so a caller wanting a fallback value must use the Is…Null method.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FrameTopicNavigation {
                get {
                    try {
                        return ((string)(this[this.tableOtherAccessibilityStrings.FrameTopicNavigationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FrameTopicNavigation\' in table \'OtherAccessibilityString" +
                                "s\' is DBNull.", e);
                    }
                }
                // Assigning a string replaces any DBNull previously set by
                // SetFrameTopicNavigationNull.
                set {
                    this[this.tableOtherAccessibilityStrings.FrameTopicNavigationColumn] = value;
                }
            }
            
            /// <summary>
            /// Top topic-navigation frame string, separate from the bottom one below; the two
            /// columns hold unrelated values as far as the row is concerned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FrameTopTopicNavigation {
                get {
                    try {
                        return ((string)(this[this.tableOtherAccessibilityStrings.FrameTopTopicNavigationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FrameTopTopicNavigation\' in table \'OtherAccessibilityStri" +
                                "ngs\' is DBNull.", e);
                    }
                }
                // Writes only the top navigation column.
                set {
                    this[this.tableOtherAccessibilityStrings.FrameTopTopicNavigationColumn] = value;
                }
            }
            
            /// <summary>
            /// Bottom topic-navigation frame string. It is read and wrapped the same way as the top
            /// one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FrameBottomTopicNavigation {
                get {
                    try {
                        return ((string)(this[this.tableOtherAccessibilityStrings.FrameBottomTopicNavigationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FrameBottomTopicNavigation\' in table \'OtherAccessibilityS" +
                                "trings\' is DBNull.", e);
                    }
                }
                // Writes only the bottom navigation column; the top value is untouched.
                set {
                    this[this.tableOtherAccessibilityStrings.FrameBottomTopicNavigationColumn] = value;
                }
            }
            
            /// <summary>
            /// Search lookup pane frame string. The getter returns exactly what is stored, so an
            /// empty string comes back as "".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FrameSearchLookupPane {
                get {
                    try {
                        return ((string)(this[this.tableOtherAccessibilityStrings.FrameSearchLookupPaneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FrameSearchLookupPane\' in table \'OtherAccessibilityStrin" +
                                "gs\' is DBNull.", e);
                    }
                }
                // The indexer rejects the write with ReadOnlyException if the column is marked
                // ReadOnly and the row is not newly added.
                set {
                    this[this.tableOtherAccessibilityStrings.FrameSearchLookupPaneColumn] = value;
                }
            }
            
            /// <summary>
            /// Search result list frame string; a DBNull cell gives StrongTypingException with the
            /// cast failure as InnerException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FrameSearchResultList {
                get {
                    try {
                        // The catch handles only InvalidCastException, so a
                        // DeletedRowInaccessibleException from reading a deleted row is not
                        // relabelled as a DBNull problem.
                        return ((string)(this[this.tableOtherAccessibilityStrings.FrameSearchResultListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FrameSearchResultList\' in table \'OtherAccessibilityString" +
                                "s\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOtherAccessibilityStrings.FrameSearchResultListColumn] = value;
                }
            }
            
            /// <summary>
            /// Index lookup pane frame string, following the same pattern as the search lookup
            /// pane.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FrameIndexLookupPane {
                get {
                    try {
                        return ((string)(this[this.tableOtherAccessibilityStrings.FrameIndexLookupPaneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FrameIndexLookupPane\' in table \'OtherAccessibilityString" +
                                "s\' is DBNull.", e);
                    }
                }
                // Writes the index lookup value.
                set {
                    this[this.tableOtherAccessibilityStrings.FrameIndexLookupPaneColumn] = value;
                }
            }
            
            /// <summary>
            /// Index result list frame string. It is the last string column of this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string FrameIndexResultList {
                get {
                    try {
                        return ((string)(this[this.tableOtherAccessibilityStrings.FrameIndexResultListColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FrameIndexResultList\' in table \'OtherAccessibilityString" +
                                "s\' is DBNull.", e);
                    }
                }
                // Writes the index result list value.
                set {
                    this[this.tableOtherAccessibilityStrings.FrameIndexResultListColumn] = value;
                }
            }
            
            /// <summary>
            /// True when the many-results string is DBNull. The value "" is not DBNull, so it
            /// yields false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStringFoundManyNull() {
                return this.IsNull(this.tableOtherAccessibilityStrings.StringFoundManyColumn);
            }
            
            /// <summary>
            /// Clears the many-results string. Reading StringFoundMany afterwards throws until a
            /// new value is set.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStringFoundManyNull() {
                this[this.tableOtherAccessibilityStrings.StringFoundManyColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Checks the topic frame text for DBNull using the default row version.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFrameTopicTextNull() {
                return this.IsNull(this.tableOtherAccessibilityStrings.FrameTopicTextColumn);
            }
            
            /// <summary>
            /// Stores DBNull in the topic frame text column and raises the column change events.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFrameTopicTextNull() {
                this[this.tableOtherAccessibilityStrings.FrameTopicTextColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the navigation-panes string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFrameNavigationPanesNull() {
                return this.IsNull(this.tableOtherAccessibilityStrings.FrameNavigationPanesColumn);
            }
            
            /// <summary>
            /// Clears the navigation-panes string; the other frame strings keep their values.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFrameNavigationPanesNull() {
                this[this.tableOtherAccessibilityStrings.FrameNavigationPanesColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the topic-navigation string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFrameTopicNavigationNull() {
                return this.IsNull(this.tableOtherAccessibilityStrings.FrameTopicNavigationColumn);
            }
            
            /// <summary>
            /// Clears the topic-navigation string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFrameTopicNavigationNull() {
                this[this.tableOtherAccessibilityStrings.FrameTopicNavigationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the top topic-navigation string, independent of the bottom one.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFrameTopTopicNavigationNull() {
                return this.IsNull(this.tableOtherAccessibilityStrings.FrameTopTopicNavigationColumn);
            }
            
            /// <summary>
            /// Clears only the top topic-navigation string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFrameTopTopicNavigationNull() {
                this[this.tableOtherAccessibilityStrings.FrameTopTopicNavigationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the bottom topic-navigation string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFrameBottomTopicNavigationNull() {
                return this.IsNull(this.tableOtherAccessibilityStrings.FrameBottomTopicNavigationColumn);
            }
            
            /// <summary>
            /// Clears only the bottom topic-navigation string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFrameBottomTopicNavigationNull() {
                this[this.tableOtherAccessibilityStrings.FrameBottomTopicNavigationColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the search lookup pane string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFrameSearchLookupPaneNull() {
                return this.IsNull(this.tableOtherAccessibilityStrings.FrameSearchLookupPaneColumn);
            }
            
            /// <summary>
            /// Clears the search lookup pane string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFrameSearchLookupPaneNull() {
                this[this.tableOtherAccessibilityStrings.FrameSearchLookupPaneColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the search result list string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFrameSearchResultListNull() {
                return this.IsNull(this.tableOtherAccessibilityStrings.FrameSearchResultListColumn);
            }
            
            /// <summary>
            /// Clears the search result list string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFrameSearchResultListNull() {
                this[this.tableOtherAccessibilityStrings.FrameSearchResultListColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the index lookup pane string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFrameIndexLookupPaneNull() {
                return this.IsNull(this.tableOtherAccessibilityStrings.FrameIndexLookupPaneColumn);
            }
            
            /// <summary>
            /// Clears the index lookup pane string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFrameIndexLookupPaneNull() {
                this[this.tableOtherAccessibilityStrings.FrameIndexLookupPaneColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the index result list string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFrameIndexResultListNull() {
                return this.IsNull(this.tableOtherAccessibilityStrings.FrameIndexResultListColumn);
            }
            
            /// <summary>
            /// Clears the index result list string. A column with AllowDBNull false rejects this
            /// with NoNullAllowedException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFrameIndexResultListNull() {
                this[this.tableOtherAccessibilityStrings.FrameIndexResultListColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ToolBarRow : global::System.Data.DataRow {
            
            /// <summary>
            /// Typed owner table for toolbar settings, set once in the constructor and used by
            /// every accessor for its column objects.
            /// </summary>
            private ToolBarDataTable tableToolBar;
            
            /// <summary>
            /// Built only through the owning table's DataRowBuilder; the cast below needs that
            /// table to be a ToolBarDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ToolBarRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableToolBar = ((ToolBarDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unlike the other getters in this class, Name has no try/catch. A DBNull cell
            /// surfaces as the raw InvalidCastException rather than a StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    return ((string)(this[this.tableToolBar.NameColumn]));
                }
                set {
                    // Writes the name through the indexer with the same change tracking as the
                    // other columns.
                    this[this.tableToolBar.NameColumn] = value;
                }
            }
            
            /// <summary>
            /// Appearance is an int. The getter unboxes the stored object, so a DBNull cell throws
            /// InvalidCastException, rethrown as StrongTypingException. The number is returned as
            /// stored; the row maps it to nothing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Appearance {
                get {
                    try {
                        return ((int)(this[this.tableToolBar.AppearanceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Appearance\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    // The indexer converts or rejects the boxed int according to the column's
                    // DataType, so the getter's unboxing to int depends on that column holding
                    // ints.
                    this[this.tableToolBar.AppearanceColumn] = value;
                }
            }
            
            /// <summary>
            /// Position as an int, read the same way as Appearance. Example: after row.Position = 3
            /// the getter returns 3; after SetPositionNull, IsPositionNull returns true and the
            /// getter throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Position {
                get {
                    try {
                        return ((int)(this[this.tableToolBar.PositionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Position\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.PositionColumn] = value;
                }
            }
            
            /// <summary>
            /// Toolbar height is kept as text, not a number. The row does no parsing, so a value
            /// such as "24px" comes back exactly as written and any conversion happens in the
            /// caller.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ToolbarHeight {
                get {
                    try {
                        return ((string)(this[this.tableToolBar.ToolbarHeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ToolbarHeight\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.ToolbarHeightColumn] = value;
                }
            }
            
            /// <summary>
            /// Button height, also a string with no parsing in the row; an empty string is returned
            /// as "".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ButtonHeight {
                get {
                    try {
                        return ((string)(this[this.tableToolBar.ButtonHeightColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ButtonHeight\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.ButtonHeightColumn] = value;
                }
            }
            
            /// <summary>
            /// Button width as a string. Whether it is applied is not decided here;
            /// UseFixedButtonWidth is a separate column the row does not consult.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ButtonWidth {
                get {
                    try {
                        return ((string)(this[this.tableToolBar.ButtonWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ButtonWidth\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.ButtonWidthColumn] = value;
                }
            }
            
            /// <summary>
            /// Border flag as a bool, unboxed from the cell. A DBNull cell throws
            /// StrongTypingException, so false and "not set" are different states.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Border {
                get {
                    try {
                        return ((bool)(this[this.tableToolBar.BorderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Border\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    // Assigning false stores a boxed false, which is not DBNull; IsBorderNull
                    // stays false afterwards.
                    this[this.tableToolBar.BorderColumn] = value;
                }
            }
            
            /// <summary>
            /// Background colour as text. The row does not parse or validate the colour string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackgroundColor {
                get {
                    try {
                        return ((string)(this[this.tableToolBar.BackgroundColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BackgroundColor\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.BackgroundColorColumn] = value;
                }
            }
            
            /// <summary>
            /// Background picture reference as a string. It is stored independently of the
            /// UseBackgroundPicture flag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackgroundPicture {
                get {
                    try {
                        return ((string)(this[this.tableToolBar.BackgroundPictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BackgroundPicture\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.BackgroundPictureColumn] = value;
                }
            }
            
            /// <summary>
            /// Colour for the selected button, as text; it pairs only by meaning with
            /// UseSelectedButtonColor, and the row does not link the two.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SelectedButtonColor {
                get {
                    try {
                        return ((string)(this[this.tableToolBar.SelectedButtonColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedButtonColor\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.SelectedButtonColorColumn] = value;
                }
            }
            
            /// <summary>
            /// Flag for the background picture. Setting it true does not require BackgroundPicture
            /// to be non-null; each column is read and written on its own.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseBackgroundPicture {
                get {
                    try {
                        return ((bool)(this[this.tableToolBar.UseBackgroundPictureColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseBackgroundPicture\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.UseBackgroundPictureColumn] = value;
                }
            }
            
            /// <summary>
            /// Flag for the background colour, a bool column unboxed on read; DBNull gives
            /// StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseBackgroundColor {
                get {
                    try {
                        return ((bool)(this[this.tableToolBar.UseBackgroundColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseBackgroundColor\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.UseBackgroundColorColumn] = value;
                }
            }
            
            /// <summary>
            /// Flag for the selected-button colour; read with the same unboxing rule as the other
            /// flags.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseSelectedButtonColor {
                get {
                    try {
                        return ((bool)(this[this.tableToolBar.UseSelectedButtonColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseSelectedButtonColor\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.UseSelectedButtonColorColumn] = value;
                }
            }
            
            /// <summary>
            /// Flag for the hover colour. The colour itself lives in HoverColor, and each has its
            /// own null test.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseHoverColor {
                get {
                    try {
                        return ((bool)(this[this.tableToolBar.UseHoverColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseHoverColor\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.UseHoverColorColumn] = value;
                }
            }
            
            /// <summary>
            /// Hover colour as a string; a DBNull cell gives StrongTypingException rather than
            /// null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string HoverColor {
                get {
                    try {
                        return ((string)(this[this.tableToolBar.HoverColorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HoverColor\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.HoverColorColumn] = value;
                }
            }
            
            /// <summary>
            /// SameAsBody flag, a bool column. The row does not copy or derive any other value from
            /// it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool SameAsBody {
                get {
                    try {
                        return ((bool)(this[this.tableToolBar.SameAsBodyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SameAsBody\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.SameAsBodyColumn] = value;
                }
            }
            
            /// <summary>
            /// Node value as a string, returned as stored.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Node {
                get {
                    try {
                        return ((string)(this[this.tableToolBar.NodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Node\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.NodeColumn] = value;
                }
            }
            
            /// <summary>
            /// 3D-button flag; the getter converts a DBNull read into StrongTypingException like
            /// the other bool properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Use3DButtons {
                get {
                    try {
                        return ((bool)(this[this.tableToolBar.Use3DButtonsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Use3DButtons\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.Use3DButtonsColumn] = value;
                }
            }
            
            /// <summary>
            /// Fixed-button-width flag, read and written independently of ButtonWidth.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseFixedButtonWidth {
                get {
                    try {
                        return ((bool)(this[this.tableToolBar.UseFixedButtonWidthColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseFixedButtonWidth\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.UseFixedButtonWidthColumn] = value;
                }
            }
            
            /// <summary>
            /// Background repeat setting as a string, returned unchanged.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BackgroundRepeat {
                get {
                    try {
                        return ((string)(this[this.tableToolBar.BackgroundRepeatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BackgroundRepeat\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.BackgroundRepeatColumn] = value;
                }
            }
            
            /// <summary>
            /// Gradient background flag; same unboxing and exception wrapping as the other bool
            /// properties in this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool UseGradientBackground {
                get {
                    try {
                        return ((bool)(this[this.tableToolBar.UseGradientBackgroundColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UseGradientBackground\' in table \'ToolBar\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableToolBar.UseGradientBackgroundColumn] = value;
                }
            }
            
            /// <summary>
            /// True when Appearance holds DBNull. Check it before reading Appearance, because an
            /// int can't represent the missing value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAppearanceNull() {
                return this.IsNull(this.tableToolBar.AppearanceColumn);
            }
            
            /// <summary>
            /// Clears Appearance to DBNull. The int getter then throws until a number is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAppearanceNull() {
                this[this.tableToolBar.AppearanceColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for Position; a stored 0 is a value and returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPositionNull() {
                return this.IsNull(this.tableToolBar.PositionColumn);
            }
            
            /// <summary>
            /// Clears Position to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPositionNull() {
                this[this.tableToolBar.PositionColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the toolbar height string; "" returns false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsToolbarHeightNull() {
                return this.IsNull(this.tableToolBar.ToolbarHeightColumn);
            }
            
            /// <summary>
            /// Clears the toolbar height.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetToolbarHeightNull() {
                this[this.tableToolBar.ToolbarHeightColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the button height string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsButtonHeightNull() {
                return this.IsNull(this.tableToolBar.ButtonHeightColumn);
            }
            
            /// <summary>
            /// Clears the button height.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetButtonHeightNull() {
                this[this.tableToolBar.ButtonHeightColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the button width string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsButtonWidthNull() {
                return this.IsNull(this.tableToolBar.ButtonWidthColumn);
            }
            
            /// <summary>
            /// Clears the button width; UseFixedButtonWidth is not changed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetButtonWidthNull() {
                this[this.tableToolBar.ButtonWidthColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Distinguishes a missing Border value from an explicit false, which the bool getter
            /// alone can't do.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBorderNull() {
                return this.IsNull(this.tableToolBar.BorderColumn);
            }
            
            /// <summary>
            /// Clears Border to DBNull; the Border getter then throws StrongTypingException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBorderNull() {
                this[this.tableToolBar.BorderColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the background colour string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBackgroundColorNull() {
                return this.IsNull(this.tableToolBar.BackgroundColorColumn);
            }
            
            /// <summary>
            /// Clears the background colour; UseBackgroundColor keeps its value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBackgroundColorNull() {
                this[this.tableToolBar.BackgroundColorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the background picture string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBackgroundPictureNull() {
                return this.IsNull(this.tableToolBar.BackgroundPictureColumn);
            }
            
            /// <summary>
            /// Clears the background picture; UseBackgroundPicture keeps its value.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBackgroundPictureNull() {
                this[this.tableToolBar.BackgroundPictureColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the selected-button colour.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedButtonColorNull() {
                return this.IsNull(this.tableToolBar.SelectedButtonColorColumn);
            }
            
            /// <summary>
            /// Clears the selected-button colour.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedButtonColorNull() {
                this[this.tableToolBar.SelectedButtonColorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the background-picture flag, separating unset from false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseBackgroundPictureNull() {
                return this.IsNull(this.tableToolBar.UseBackgroundPictureColumn);
            }
            
            /// <summary>
            /// Clears the background-picture flag to DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseBackgroundPictureNull() {
                this[this.tableToolBar.UseBackgroundPictureColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the background-colour flag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseBackgroundColorNull() {
                return this.IsNull(this.tableToolBar.UseBackgroundColorColumn);
            }
            
            /// <summary>
            /// Clears the background-colour flag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseBackgroundColorNull() {
                this[this.tableToolBar.UseBackgroundColorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the selected-button-colour flag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseSelectedButtonColorNull() {
                return this.IsNull(this.tableToolBar.UseSelectedButtonColorColumn);
            }
            
            /// <summary>
            /// Clears the selected-button-colour flag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseSelectedButtonColorNull() {
                this[this.tableToolBar.UseSelectedButtonColorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the hover-colour flag.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUseHoverColorNull() {
                return this.IsNull(this.tableToolBar.UseHoverColorColumn);
            }
            
            /// <summary>
            /// Clears the hover-colour flag; HoverColor itself is untouched.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUseHoverColorNull() {
                this[this.tableToolBar.UseHoverColorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the hover colour string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHoverColorNull() {
                return this.IsNull(this.tableToolBar.HoverColorColumn);
            }
            
            /// <summary>
            /// Clears the hover colour string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHoverColorNull() {
                this[this.tableToolBar.HoverColorColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for SameAsBody, separating unset from false.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSameAsBodyNull() {
                return this.IsNull(this.tableToolBar.SameAsBodyColumn);
            }
            
            /// <summary>
            /// Clears SameAsBody to DBNull; reading the flag afterwards throws until a bool is
            /// assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSameAsBodyNull() {
                this[this.tableToolBar.SameAsBodyColumn] = global::System.Convert.DBNull;
            }
            
            /// <summary>
            /// Null test for the Node string.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNodeNull() {
                return this.IsNull(this.tableToolBar.NodeColumn);
            }
            
            /// <summary>
            /// Clears Node to DBNull. A column with AllowDBNull false rejects this with
            /// NoNullAllowedException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNodeNull() {
                this[this.tableToolBar.NodeColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591
