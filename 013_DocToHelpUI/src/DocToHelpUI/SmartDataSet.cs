/*
 * Loads tables from an OLE DB source into SmartDataTable objects and writes pending changes back
 * through generated commands. Fill resets the set, opens one connection and keeps it open, loads
 * each base table (or the named ones), then reads foreign keys into relations, primary keys,
 * column defaults and unique indexes from the provider schema. Update sends all changes in one
 * transaction: deletes first, then inserts, then modifications. After each insert, OnRowUpdated
 * swaps the row's temporary negative key for the database identity and repoints in-memory rows
 * that still hold the old key. Failing rows in tables with unique columns are retried through
 * temporary values.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace DocToHelpUI
{
    /// <summary>
    /// Serves as an Automatic DataSet with special connection handler.
    /// </summary>
    [ToolboxItem(false)]
    public class SmartDataSet : DataSet
    {
        #region Constructor

        /// <summary>
        /// Adds this data set to the given container; a null container makes the Add call throw.
        /// </summary>
        public SmartDataSet(IContainer container) {
            container.Add(this);
        }

        public SmartDataSet() {
        }

        #endregion

        #region Public Props

        /// <summary>
        /// Created only by Fill and left open afterwards; every generated command and cached
        /// adapter is bound to it. Reset closes and drops it, but only when it is open.
        /// </summary>
        OleDbConnection _conn = null;
        /// <summary>
        /// Read by Fill only; changing it does not touch an existing connection and takes effect on
        /// the next Fill.
        /// </summary>
        string _connString = String.Empty;
        /// <summary>
        /// Cache of adapters keyed by DataTable instance, filled by GetDataAdapter and cleared by
        /// Reset, because the cached commands belong to the old connection and tables.
        /// </summary>
        Hashtable _adapters = new Hashtable();

        /// <summary>
        /// Gets or sets the ConnString
        /// </summary>
        [
        DefaultValue("")
        ]
        public string ConnectionString {
            get {
                return _connString;
            }
            set {
                if (_connString != value) {
                    _connString = value;
                }
            }
        }

        /// <summary>
        /// Opens the Connection for this DataSet. <c>false</c>, if the connection was not created or already opened.
        /// </summary>
        public bool OpenConnection() {
            // Returns false before the first Fill, after Reset, or when the state is anything
            // other than Closed. After CloseConnection the connection object is kept, so this can
            // reopen it.
            if (_conn == null || _conn.State != ConnectionState.Closed) {
                return false;
            }
            _conn.Open();
            return true;
        }

        /// <summary>
        /// Closes the Connection if opened. <c>false</c>, if the connection is not opened.
        /// </summary>
        public bool CloseConnection() {
            // Only an Open connection is closed; Connecting, Executing or Broken states return
            // false.
            if (_conn == null || _conn.State != ConnectionState.Open) {
                return false;
            }
            _conn.Close();
            return true;
        }

        /// <summary>
        /// Returns the state of the connection.
        /// </summary>
        public bool IsConnectionOpen() {
            return _conn != null && _conn.State == ConnectionState.Open;
        }

        #endregion

        #region Overridded Props

        /// <summary>
        /// Hidden from designer serialization, so the schema relations built by each Fill are not
        /// written into designer code.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public new DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }

        /// <summary>
        /// The DataAdapters needs to be new, when this method
        /// is called.
        /// </summary>
        public override void Reset() {
            // Cached adapters are dropped first because their commands point at tables and a
            // connection that are about to go away. The connection is closed and nulled only when
            // Open; a connection left Closed by CloseConnection stays in the field until Fill
            // replaces it.
            _adapters.Clear();
            if (_conn != null && _conn.State == ConnectionState.Open) {
                _conn.Close();
                _conn = null;
            }
            base.Reset();
        }

        #endregion

        #region Fill, Update Methods

        /// <summary>
        /// Fills the DataSet using the specified connection string
        /// </summary>
        public virtual void Fill() {
            // Passing null makes Fill ask the provider schema for every base table.
            Fill(null);
        }

        /// <summary>
        /// Fills the DataSet using the specified connection string
        /// and the list of tables
        /// </summary>
        public void Fill(string[] tables) {
            // Clears earlier tables and relations so that Tables.Add and Relations.Add below do
            // not hit duplicate names, and closes any earlier connection.
            Reset();

            // With no connection string the set is left empty after the reset and no connection is
            // created.
            if (_connString == null || _connString.Length == 0) {
                return;
            }

            // The connection stays open after Fill returns; UpdateTables, GetDataAdapter and
            // OnRowUpdated all run their commands on it.
            _conn = new OleDbConnection(_connString);
            _conn.Open();

            if (tables == null) {
                tables = GetTableList(_conn);
            }

            foreach (string table in tables) {
                // The table name is wrapped in brackets so names with spaces or reserved words
                // still form a valid query.
                string query = string.Format("select * from [{0}]", table);
                OleDbDataAdapter adapter = new OleDbDataAdapter(query, _conn);
                // The table is created as a SmartDataTable before it is filled, because
                // DeleteRows, ReadIndexes, UpdateErrors and UniqueValues all cast tables to that
                // type.
                SmartDataTable dt = new SmartDataTable(table);
                Tables.Add(dt);
                adapter.Fill(dt);
            }

            // Relations are built first, then keys, defaults and unique columns; both steps look
            // tables and columns up by name, so the tables must already be loaded.
            ReadRelations(_conn);
            ReadConstraints(_conn);
        }

        /// <summary>
        /// Updates the changes using Insert, Delete and Update OleDbCommands
        /// </summary>
        protected void Update() {
            // Locking on the instance makes concurrent Update calls on the same set run one at a
            // time.
            lock (this) {
                // With no pending changes, no transaction is opened. If UpdateTables throws,
                // AcceptChanges is skipped and the rows keep their Added, Modified and Deleted
                // states.
                if (HasChanges()) {
                    UpdateTables();
                    AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Deletes the row, also the child rows if <c>cascading</c> is true
        /// </summary>
        public void DeleteRow(DataRow row, bool cascading) {
            // Children are deleted depth first through every relation whose parent table is this
            // row's table. A self-referencing relation walks down the whole subtree.
            if (cascading) {
                foreach (DataRelation dr in Relations) {
                    if (dr.ParentTable == row.Table) {
                        DataRow[] childRows = row.GetChildRows(dr);
                        foreach (DataRow child in childRows) {
                            DeleteRow(child, cascading);
                        }
                    }
                }
            }

            // Before a toc row is deleted, rows whose previous column pointed at it are relinked
            // to its own predecessor. Example: rows 5, 7 (previous 5) and 9 (previous 7); deleting
            // 7 sets row 9's previous to 5. A null previous or id makes the int cast throw.
            if (row.Table.TableName == "toc") {
                int previousId = (int)row["previous"];
                int id = (int)row["id"];
                UpdateOldIDs("toc", "previous", previousId, "[previous]={0}", new object[] { id });
            }

            // Marks the row Deleted so UpdateTables sends a delete; a row that was only Added is
            // removed at once.
            row.Delete();
        }

        /// <summary>
        /// Performs an intensive delete, irregardless of any foreign-key
        /// relations to this DataRow.
        /// </summary>
        /// <param name="tableName">Name of the table</param>
        /// <param name="filter">Filter like in DataTable.Select() method</param>
        /// <param name="parameters">Filter parameters</param>
        /// <remarks>
        /// NOTE!!! You SHOULD NOT call this method inside the foreach
        /// code block. Instead build a list of tables and filters
        /// and execute this loop after the foreach. Failure to do
        /// so may result in nasty and undesirable chain-reaction
        /// rows deletions performed by this component (i.e. where
        /// would be no relations at all).
        /// </remarks>
        public void DeleteRows(string tableName, string filter, object[] parameters) {
            // An unknown table name gives null here and the loop throws. Deleting parent rows can
            // still cascade through the constraints that ReadRelations created.
            SmartDataTable dt = this.Tables[tableName] as SmartDataTable;
            foreach (SmartDataRow row in dt.GetRows(filter, parameters, true, false)) {
                row.Delete();
            }
        }

        #endregion

        #region Retrieving Schema Info from OleDb

        /// <summary>
        /// Keeps only schema rows whose TABLE_TYPE is TABLE, so views and system tables are not
        /// loaded. A schema row that cannot be read is skipped by the empty catch.
        /// </summary>
        private string[] GetTableList(OleDbConnection conn) {
            ArrayList tables = new ArrayList();
            // Null restrictions return the tables of the whole catalog the connection points at.
            DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            foreach (DataRow dr in dt.Rows) {
                try {
                    string tableType = dr["TABLE_TYPE"].ToString().ToUpper();
                    if (tableType == "TABLE") {
                        string tableName = dr["TABLE_NAME"].ToString();
                        tables.Add(tableName);
                    }
                } catch (Exception) {
                }
            }
            return (string[])tables.ToArray(typeof(string));
        }

        /// <summary>
        /// Reads primary keys, then column defaults and nullability, then unique indexes, and
        /// applies them to the loaded tables. It must run after ReadRelations and after the tables
        /// are filled.
        /// </summary>
        private void ReadConstraints(OleDbConnection conn) {
            DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, null);
            Hashtable pks = new Hashtable();
            foreach (DataRow row in dt.Rows) {
                string tableName = row["TABLE_NAME"].ToString();
                string columnName = row["COLUMN_NAME"].ToString();
                // Key rows for tables that were not loaded are ignored.
                if (Tables.Contains(tableName)) {
                    // A table whose key has two or more columns hits this branch on its second
                    // column and is marked with no key column, so only single-column keys are
                    // set up.
                    if (pks.Contains(tableName)) {
                        pks[tableName] = null;
                    } else {
                        pks[tableName] = columnName;
                    }
                }
            }

            foreach (string tableName in pks.Keys) {
                string pkName = (string)pks[tableName];
                if (pkName == null) {
                    continue;
                }
                DataTable table = Tables[tableName];
                DataColumn column = table.Columns[pkName];
                // The key column is made unique and not null to match the database key.
                column.Unique = true;
                column.AllowDBNull = false;
                // Non-string, non-Guid keys become client-side counters from -2 downward, so new
                // rows get -2, -3 and so on. CreateCommand leaves these columns out of insert and
                // update lists and uses them in the where clause, and OnRowUpdated replaces the
                // temporary value with the database identity.
                if (column.DataType != typeof(string) && column.DataType != typeof(Guid)) {
                    column.AutoIncrement = true;
                    column.AutoIncrementSeed = -2;
                    column.AutoIncrementStep = -1;
                }
                // Only single-column keys reach this point; the key is set after Unique and
                // AutoIncrement are configured.
                Tables[tableName].PrimaryKey = new DataColumn[] { column };
            }

            // The column schema is read for every table, and rows for tables that were not loaded
            // are skipped below.
            dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, null);

            foreach (DataRow row in dt.Rows) {
                // Both casts expect the provider to return non-null booleans in these schema
                // columns.
                bool isNullable = (bool)row["IS_NULLABLE"];
                bool hasDefault = (bool)row["COLUMN_HASDEFAULT"];
                object colDefault = hasDefault ? row["COLUMN_DEFAULT"] : DBNull.Value;

                // check those, who have default values, and those
                // NOT nullable..
                if (isNullable && colDefault == DBNull.Value) {
                    // no default values for those..
                    continue;
                }

                string tableName = row["TABLE_NAME"].ToString();
                DataTable table = Tables[tableName];

                // The DataTableCollection indexer returns null for a name that was not loaded.
                if (table == null) {
                    continue;
                }

                string columnName = row["COLUMN_NAME"].ToString();
                DataColumn column = table.Columns[columnName];

                // Auto-increment keys get their values from the counter, and Guid columns are left
                // without a default.
                if (column == null || column.AutoIncrement || column.DataType == typeof(Guid)) {
                    continue;
                }

                if (colDefault != DBNull.Value) {
                    // When the provider's default cannot be converted to the column type, the
                    // empty catch leaves the column without a default.
                    try {
                        column.DefaultValue = Convert.ChangeType(colDefault, column.DataType);
                    } catch {
                    }
                } else {
                    // Columns that are not nullable and have no database default get false, 0 or
                    // an empty string, so new rows satisfy the NOT NULL rule; columns of other
                    // types get no default.
                    if (!isNullable) {
                        if (column.DataType == typeof(bool)) {
                            column.DefaultValue = false;
                        } else if (column.DataType == typeof(int)) {
                            column.DefaultValue = 0;
                        } else if (column.DataType == typeof(string)) {
                            column.DefaultValue = String.Empty;
                        }
                    }
                }
            }

            // Runs after the auto-increment flags are set, so ReadIndexes can leave those key
            // columns out of the unique column list.
            ReadIndexes(conn);
        }

        /// <summary>
        /// Each schema row describes one column of one index. Every column of a unique index goes
        /// into the table's UniqueColumns list, which UpdateErrors later uses to decide whether a
        /// failed row gets the temporary-value retry.
        /// </summary>
        private void ReadIndexes(OleDbConnection conn) {
            DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Indexes, null);
            foreach (DataRow row in dt.Rows) {
                if ((bool)row["UNIQUE"]) {
                    string tableName = row["TABLE_NAME"].ToString();
                    // A missing table gives null, which the cast passes through; loaded tables are
                    // all SmartDataTable instances.
                    SmartDataTable table = (SmartDataTable)Tables[tableName];
                    if (table != null) {
                        string columnName = row["COLUMN_NAME"].ToString();
                        DataColumn column = table.Columns[columnName];
                        if (column != null && !column.AutoIncrement) {
                            if (table.UniqueColumns == null) {
                                table.UniqueColumns = new System.Collections.Generic.List<DataColumn>();
                            }
                            table.UniqueColumns.Add(column);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each schema row pairs one parent column with one child column, so each pair becomes its
        /// own relation. Pairs whose tables were not both loaded are ignored.
        /// </summary>
        private void ReadRelations(OleDbConnection conn) {
            DataTable dt = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, null);
            foreach (DataRow row in dt.Rows) {
                string pkTable = String.Format("{0}", row["PK_TABLE_NAME"]);
                string fkTable = String.Format("{0}", row["FK_TABLE_NAME"]);
                string pkColumn = String.Format("{0}", row["PK_COLUMN_NAME"]);
                string fkColumn = String.Format("{0}", row["FK_COLUMN_NAME"]);

                if (Tables.Contains(pkTable) && Tables.Contains(fkTable)) {
                    if (DesignMode && pkTable == fkTable) {
                        /* In order to allow a designer to run on tables with 
                         * recursive relations, such relations are skipped 
                         */
                        continue;
                    }

                    // Names follow "parent_child". A name already in use gets the current relation
                    // count appended; for example, a second toc_toc added when 3 relations exist
                    // becomes toc_toc3.
                    string relName = pkTable + '_' + fkTable;
                    if (Relations.Contains(relName)) {
                        relName += Relations.Count.ToString();
                    }

                    DataColumn pkCol = Tables[pkTable].Columns[pkColumn];
                    DataColumn fkCol = Tables[fkTable].Columns[fkColumn];
                    // Passing true also creates a unique constraint on the parent column and a
                    // foreign key constraint on the child, so Add throws if the loaded data breaks
                    // them.
                    Relations.Add(relName, pkCol, fkCol, true);
                }
            }
        }

        /// <summary>
        /// Returns the adapter cached for the table, building it on first use. Each UpdateTables
        /// call opens a new transaction, so a cached adapter's three commands are rebound to the
        /// current transaction instead of being rebuilt.
        /// </summary>
        private OleDbDataAdapter GetDataAdapter(DataTable dt,
            OleDbTransaction transaction) {
            OleDbDataAdapter adapter = _adapters[dt] as OleDbDataAdapter;
            if (adapter == null) {
                string fullTableName = dt.TableName;
                string select = string.Format("select * from [{0}]", fullTableName);
                // If CreateCommand throws for a table with no usable key column, the exception is
                // swallowed and the adapter is not cached.
                try {
                    adapter = new OleDbDataAdapter(select, _conn);
                    adapter.UpdateCommand = CreateCommand(CommandType.Update, dt, transaction);
                    adapter.InsertCommand = CreateCommand(CommandType.Insert, dt, transaction);
                    adapter.DeleteCommand = CreateCommand(CommandType.Delete, dt, transaction);
                    // The handler is attached once per cached adapter, so the identity remapping
                    // runs once for each inserted row.
                    adapter.RowUpdated += new OleDbRowUpdatedEventHandler(OnRowUpdated);
                    _adapters[dt] = adapter;
                } catch (Exception) {
                }
            } else {
                adapter.UpdateCommand.Transaction = transaction;
                adapter.InsertCommand.Transaction = transaction;
                adapter.DeleteCommand.Transaction = transaction;
            }
            return adapter;
        }

        /// <summary>
        /// Builds a statement from a template where {0} is the table, {1} the column list, {2} the
        /// placeholders, {3} the key column and {4} the set list. OLE DB parameters are positional,
        /// so they are added in the same order as the question marks. Example: table t with
        /// auto-increment id, name and style gives "insert into [t] ([name],[style]) values (?,?)"
        /// and "update [t] set [name]=?,[style]=? where [id]=?".
        /// </summary>
        private OleDbCommand CreateCommand(CommandType type, DataTable dt,
            OleDbTransaction transaction) {
            OleDbCommand command = new OleDbCommand("", _conn);
            StringBuilder q = new StringBuilder();
            switch (type) {
                case CommandType.Insert:
                    q.Append("insert into {0} ({1}) values ({2})");
                    break;
                case CommandType.Delete:
                    q.Append("delete from {0} where {3}=?");
                    break;
                case CommandType.Update:
                    q.Append("update {0} set {4} where {3}=?");
                    break;
            }

            q.Replace("{0}", "[" + dt.TableName + "]");

            if (type == CommandType.Insert) {
                StringBuilder q1 = new StringBuilder();
                StringBuilder q2 = new StringBuilder();
                foreach (DataColumn column in dt.Columns) {
                    // Auto-increment columns are left out so the database assigns the value, which
                    // OnRowUpdated then reads back.
                    if (!column.AutoIncrement) {
                        if (q1.Length > 0) {
                            q1.Append(",");
                            q2.Append(",");
                        }
                        q1.Append("[" + column.ColumnName + "]");
                        q2.Append("?");
                        // Each parameter is named after the column and bound to it as source
                        // column, so the adapter fills it from the row being sent.
                        command.Parameters.Add(
                            column.ColumnName, GetOleDBType(column.DataType),
                            column.MaxLength, column.ColumnName);
                    }
                }

                q.Replace("{1}", q1.ToString());
                q.Replace("{2}", q2.ToString());
            } else {
                if (type == CommandType.Update) {
                    StringBuilder q4 = new StringBuilder();
                    foreach (DataColumn column in dt.Columns) {
                        if (!column.AutoIncrement) {
                            if (q4.Length > 0) {
                                q4.Append(",");
                            }
                            q4.Append("[" + column.ColumnName + "]=?");
                            command.Parameters.Add(
                                column.ColumnName, GetOleDBType(column.DataType),
                                column.MaxLength, column.ColumnName);
                        }
                    }
                    q.Replace("{4}", q4.ToString());
                }

                // The key for update and delete is the first auto-increment column, otherwise the
                // first unique column, such as a string or Guid key marked unique by
                // ReadConstraints. A table with neither throws an exception whose message is the
                // table name.
                DataColumn pk = null;
                foreach (DataColumn column in dt.Columns) {
                    if (column.AutoIncrement) {
                        pk = column;
                        break;
                    }
                }
                if (pk == null) {
                    foreach (DataColumn column in dt.Columns) {
                        if (column.Unique) {
                            pk = column;
                            break;
                        }
                    }
                }

                if (pk != null) {
                    q.Replace("{3}", "[" + pk.ColumnName + "]");
                    // Added last because the key's question mark comes last in both the delete and
                    // the update text.
                    command.Parameters.Add(
                        pk.ColumnName, GetOleDBType(pk.DataType),
                        pk.MaxLength, pk.ColumnName);
                } else {
                    throw new Exception(dt.TableName);
                }
            }

            command.CommandText = q.ToString();
            // Lets the adapter copy output parameters and the first returned record back into the
            // row.
            command.UpdatedRowSource = UpdateRowSource.Both;
            foreach (OleDbParameter param in command.Parameters) {
                // Precision is reset to 0 on every parameter.
                param.Precision = 0;
            }
            command.Transaction = transaction;

            return command;
        }

        /// <summary>
        /// Maps a column's CLR type to the parameter type; any type not listed, such as decimal or
        /// byte arrays, gives OleDbType.Empty.
        /// </summary>
        private OleDbType GetOleDBType(Type type) {
            if (type == typeof(short)) {
                return OleDbType.SmallInt;
            }
            if (type == typeof(int)) {
                return OleDbType.Integer;
            }
            if (type == typeof(long)) {
                return OleDbType.BigInt;
            }
            if (type == typeof(bool)) {
                return OleDbType.Boolean;
            }
            if (type == typeof(string)) {
                return OleDbType.VarChar;
            }
            if (type == typeof(DateTime)) {
                return OleDbType.Date;
            }
            if (type == typeof(Guid)) {
                return OleDbType.Guid;
            }
            if (type == typeof(float)) {
                return OleDbType.Single;
            }
            if (type == typeof(double)) {
                return OleDbType.Double;
            }
            if (type == typeof(byte)) {
                return OleDbType.UnsignedTinyInt;
            }
            return OleDbType.Empty;
        }

        /// <summary>
        /// Selects the template in CreateCommand; inside this class the name hides
        /// System.Data.CommandType.
        /// </summary>
        private enum CommandType {
            Insert,
            Update,
            Delete
        }

        // formats the parameters for insert command
        // to pass as formatted argument to a format string.. :)
        // note parameters are used for INSERT command ONLY..
        private static string FormatInsertParameters(Hashtable parameters) {
            int i = 0;
            int cnt = parameters.Count;
            string[] fields = new string[cnt];
            string[] pvalues = new string[cnt];

            foreach (DictionaryEntry de in parameters) {
                fields[i] = string.Format("[{0}]", de.Key);
                pvalues[i] = de.Value is string ?
                    string.Format("'{0}'", de.Value) :
                    string.Format("{0}", de.Value);
                i++;
            }

            string flds = string.Join(", ", fields);
            string vals = string.Join(", ", pvalues);
            return string.Format("({0}) VALUES ({1})", flds, vals);
        }

        /// <summary>
        /// Sends every change inside one transaction on the open connection. Deletes run from the
        /// last table to the first; inserts and then modifications run from the first to the last.
        /// Any exception rolls the whole batch back and is thrown again.
        /// </summary>
        private void UpdateTables() {
            // Needs the connection that Fill left open; before Fill or after Reset the field is
            // null.
            OleDbTransaction transaction = _conn.BeginTransaction();
            try {
                // execute DELETE statements fisrt
                for (int i = Tables.Count - 1; i >= 0; i--) {
                    UpdateRows(Tables[i], DataRowState.Deleted, transaction);
                }
                foreach (DataTable dt in Tables) {
                    UpdateRows(dt, DataRowState.Added, transaction);
                }
                foreach (DataTable dt in Tables) {
                    UpdateRows(dt, DataRowState.Modified, transaction);
                }
                transaction.Commit();
            } catch (Exception exc) {
                transaction.Rollback();
                throw exc;
            } finally {
                transaction.Dispose();
            }
        }

        /// <summary>
        /// Sends the rows of one table that are in the given state. Deleted rows stay in the Rows
        /// collection until AcceptChanges, which is why they can be collected here.
        /// </summary>
        private void UpdateRows(DataTable table, DataRowState state,
            OleDbTransaction transaction) {
            // link references are maintain by the DsReader.. no need to
            // handle them here..
            if (String.Compare(table.TableName, "linkrefs") == 0) {
                return;
            }

            ArrayList _rows = new ArrayList();
            DataRow row = null;
            int i;
            for (i = 0; i < table.Rows.Count; i++) {
                row = table.Rows[i];
                // DataRowState is a flags enum, so the bitwise test matches rows in exactly the
                // requested state.
                if ((row.RowState & state) != 0) {
                    _rows.Add(row);
                }
            }

            if (_rows.Count == 0) {
                return;
            }

            OleDbDataAdapter da = GetDataAdapter(table, transaction);

            DataRow[] rows = null;
            try {
                rows = Array.ConvertAll<object, DataRow>(
                    _rows.ToArray(), ObjectToDataRow);

                // Inserts and modifications go through the retry path for unique-value conflicts;
                // deletes are sent once, and a failure throws.
                if (state == DataRowState.Modified || state == DataRowState.Added) {
                    UpdateRows(da, table, rows, state, transaction);
                } else {
                    da.Update(rows);
                }
            } catch (System.Exception exc) {
                // The error is shown to the user and then thrown again, so UpdateTables rolls the
                // transaction back.
                System.Windows.Forms.MessageBox.Show(exc.Message, Properties.Resources.sApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                throw exc;
            }
        }

        /// <summary>
        /// Sends the rows in two passes. The first pass runs with ContinueUpdateOnError on, so
        /// failed rows get a RowError instead of stopping the batch. Failed rows of a table with
        /// unique columns are treated as unique conflicts: their unique columns get temporary
        /// values, are sent, are restored and are sent again. Example: two rows swap names "a" and
        /// "b"; both fail at first, then go out as "1" and "2", then as "b" and "a" with no clash.
        /// </summary>
        private void UpdateRows(OleDbDataAdapter adapter, DataTable table, DataRow[] rows,
          DataRowState state, OleDbTransaction transaction) {
            // The caller's setting is kept and put back on both exit paths.
            bool prevState = adapter.ContinueUpdateOnError;
            adapter.ContinueUpdateOnError = true;

            // on the first pass, just try to update - any errors
            // will be checked on the second pass
            adapter.Update(rows);

            UpdateErrors errors = new UpdateErrors();
            errors.CheckErrors(rows);

            UniqueValues uniqueValues = errors.InvalidUniqueValues;
            if (uniqueValues == null) {
                adapter.ContinueUpdateOnError = prevState;
                if (errors.Rows != null) {
                    // Failures in tables without unique columns are raised with the first failed
                    // row's error text.
                    throw new DataException(errors.Rows[0].RowError);
                }
                return;
            }

            DataRow[] invalidRows = uniqueValues.Rows;
            // Each unique column of each failed row gets a value that is free in the table and
            // among the old values.
            uniqueValues.MaikeNewValues();
            // Rows sent successfully here are accepted by the adapter, so restoring the old values
            // marks them Modified again.
            adapter.Update(invalidRows);
            uniqueValues.RestoreOldValues();
            adapter.ContinueUpdateOnError = prevState;

            // Inserted rows became Unchanged after the temporary insert and Modified after the
            // restore, so they are sent again through the modification path for the whole table.
            // Modified rows are sent again directly.
            if (state == DataRowState.Added) {
                UpdateRows(table, DataRowState.Modified, transaction);
            } else {
                adapter.Update(invalidRows);
            }
        }

        /// <summary>
        /// Converter for Array.ConvertAll; a non-DataRow entry would become null.
        /// </summary>
        private static DataRow ObjectToDataRow(object o) {
            return o as DataRow;
        }

        #region Special Update System

        /// <summary>
        /// Writes newID into the field of every row that GetRows returns for the filter and
        /// parameters. OnRowUpdated uses it to repoint references from a temporary key to the
        /// database key.
        /// </summary>
        private void UpdateOldIDs(string tableName, string field, int newID, string filter, object[] parameters) {
            SmartDataTable dt = Tables[tableName] as SmartDataTable;
            foreach (SmartDataRow row in dt.GetRows(filter, parameters, true, false)) {
                row[field] = newID;
            }
        }

        /// <summary>
        /// Same selection as the overload above, but copies another column of the same row into the
        /// field instead of a fixed value.
        /// </summary>
        private void UpdateOldIDs(string tableName, string field, string newIDField, string filter, object[] parameters) {
            SmartDataTable dt = Tables[tableName] as SmartDataTable;
            foreach (SmartDataRow row in dt.GetRows(filter, parameters, true, false)) {
                row[field] = row[newIDField];
            }
        }

        private void OnRowUpdated(object sender, OleDbRowUpdatedEventArgs e) {
            if (e.StatementType == StatementType.Insert && e.Status != UpdateStatus.ErrorsOccurred) {
                // Uses the inserting command's transaction so the identity query runs in the same
                // uncommitted batch.
                OleDbCommand cmdSelID = new OleDbCommand("SELECT @@IDENTITY", e.Command.Connection);
                cmdSelID.Transaction = e.Command.Transaction;

                string newTable = e.TableMapping.DataSetTable;
                // Rows of map and properties keep their values and trigger no remapping.
                if (newTable == "map" || newTable == "properties") return;

                string idField;

                // extender rows are keyed by pkid; every other table here uses id, which must hold
                // an int for the cast.
                idField = newTable == "extender" ? "pkid" : "id";

                int oldID = (int)e.Row[idField];
                // The scalar result is converted to the id column's type when stored in the row.
                e.Row[idField] = cmdSelID.ExecuteScalar();
                int newID = (int)e.Row[idField];

                // extender rows point at rows of other tables by table name and id. project and
                // extender inserts are skipped, and so are inserts whose key did not change.
                if (newTable != "project" && newTable != "extender" && oldID != newID) {
                    UpdateOldIDs("extender", "ID", newID, "[id]={0} and [table]='{1}'", new object[] { oldID, e.TableMapping.DataSetTable });
                }

                if (newTable == "scripts") {
                    UpdateOldIDs("styles", "script", newID, "[script]={0}", new object[] { oldID });
                }

                // A style key can appear in extender number entries under three table and name
                // pairs, and in style columns of files, topics and jumps.
                if (newTable == "styles") {
                    string format = "[table]='{0}' and [name]='{1}' and [number]={2}";

                    UpdateOldIDs("extender", "number", newID, format,
                        new object[] { "styles", "topictype", oldID });

                    UpdateOldIDs("extender", "number", newID, format,
                        new object[] { "targets", "ButtonLabelStyle", oldID });

                    UpdateOldIDs("extender", "number", newID, format,
                        new object[] { "targets", "ButtonStyle", oldID });

                    UpdateOldIDs("files", "style", newID, "[style]={0}", new object[] { oldID });
                    UpdateOldIDs("topics", "style", newID, "[style]={0}", new object[] { oldID });
                    UpdateOldIDs("topics", "docstyle", newID, "[docstyle]={0}", new object[] { oldID });
                    UpdateOldIDs("jumps", "style", newID, "[style]={0}", new object[] { oldID });
                }

                if (newTable == "keywords") {
                    UpdateOldIDs(newTable, "parent", newID, "[parent]={0}", new object[] { oldID });
                }

                if (newTable == "toc") {
                    UpdateOldIDs(newTable, "parent", newID, "[parent]={0}", new object[] { oldID });
                    UpdateOldIDs(newTable, "previous", newID, "[previous]={0}", new object[] { oldID });
                }

                if (newTable == "windows") {
                    UpdateOldIDs("styles", "window", newID, "[window]={0}", new object[] { oldID });
                    UpdateOldIDs("extender", "number", newID, "[table]='{0}' and [name]='{1}' and [number]={2}",
                        new object[] { "targets", "defaultwindow", oldID });
                }

                if (newTable == "files") {
                    // The file type decides which extender entries hold its key: 1 goes to
                    // template and defaulttemplate, 4 to stylesheet and htmldefaultcss, and any
                    // other value to glossary.
                    short fileType = (short)e.Row["type"];
                    // template file
                    if (fileType == 1 || fileType == 4) {
                        UpdateOldIDs("extender", "number", newID, "[table]='{0}' and [name]='{1}' and [number]={2}",
                            new object[] { "targets", (fileType == 1 ? "template" : "stylesheet"), oldID });

                        UpdateOldIDs("extender", "number", newID, "[table]='{0}' and [name]='{1}' and [number]={2}",
                            new object[] { "project", (fileType == 1 ? "defaulttemplate" : "htmldefaultcss"), oldID });
                    }
                    // glossary files
                    else {
                        UpdateOldIDs("extender", "number", newID, "[table]='{0}' and [name]='{1}' and [number]={2}",
                            new object[] { "project", "glossary", oldID });
                    }
                }

                if (newTable == "targets") {
                    // The properties row named LastTarget stores a target key in its ID column.
                    UpdateOldIDs("properties", "ID", newID, "[id]={0} and [name]='{1}'", new object[] { oldID, "LastTarget" });
                    UpdateOldIDs("extender", "target", newID, "[target]={0}", new object[] { oldID });
                }

                if (newTable == "topics") {
                    UpdateOldIDs("files", "topic", newID, "[topic]={0}", new object[] { oldID });
                    UpdateOldIDs(newTable, "parent", newID, "[parent]={0}", new object[] { oldID });
                }
            }
        }

        #endregion

        #region Update Error Handling

        /// <summary>
        /// Sorts the rows of one adapter pass: Rows gets every row that has errors, or null when
        /// none do, and InvalidUniqueValues gets those rows whose table has unique columns, or
        /// null.
        /// </summary>
        private class UpdateErrors {
            #region Public Props

            private DataRow[] _rows;

            public DataRow[] Rows {
                get {
                    return _rows;
                }
            }

            private UniqueValues _invalidUniqueValues;

            public UniqueValues InvalidUniqueValues {
                get {
                    return _invalidUniqueValues;
                }
            }

            #endregion

            /// <summary>
            /// Both results are cleared first, so one instance can be reused across checks.
            /// </summary>
            public void CheckErrors(DataRow[] rows) {
                _rows = null;
                _invalidUniqueValues = null;
                List<DataRow> invalidRows = null;

                foreach (DataRow row in rows) {
                    if (row.HasErrors) {
                        if (invalidRows == null) {
                            invalidRows = new List<DataRow>();
                        }
                        invalidRows.Add(row);

                        // check if the error is caused by unique value (index, uk)
                        SmartDataTable dt = (SmartDataTable)row.Table;
                        // Any failed row of a table with unique columns is counted as a unique
                        // conflict, whatever its error text.
                        if (dt.UniqueColumns != null) {
                            if (_invalidUniqueValues == null) {
                                _invalidUniqueValues = new UniqueValues();
                            }
                            _invalidUniqueValues.Add(row);
                        }
                    }
                }

                if (invalidRows != null) {
                    _rows = new DataRow[invalidRows.Count];
                    invalidRows.CopyTo(_rows);
                }
            }
        }

        // stores values for unique columns that need to be changed
        private class UniqueValues {
            /// <summary>
            /// Failed rows in the order they were added; Rows hands out a copy of this list.
            /// </summary>
            private List<DataRow> _rows =
                new List<DataRow>();
            /// <summary>
            /// For each unique column, maps each failed row to the value it held before
            /// MaikeNewValues, so RestoreOldValues can put it back.
            /// </summary>
            private Dictionary<DataColumn, Dictionary<DataRow, object>> _dic =
                new Dictionary<DataColumn, Dictionary<DataRow, object>>();

            public DataRow[] Rows {
                get {
                    DataRow[] rows = new DataRow[_rows.Count];
                    _rows.CopyTo(rows);
                    return rows;
                }
            }

            /// <summary>
            /// Records the current value of every unique column of the row; the table must be a
            /// SmartDataTable with a non-null UniqueColumns list.
            /// </summary>
            public void Add(DataRow row) {
                SmartDataTable dt = (SmartDataTable)row.Table;
                foreach (DataColumn column in dt.UniqueColumns) {
                    if (_dic.ContainsKey(column)) {
                        _dic[column].Add(row, row[column]);
                    } else {
                        Dictionary<DataRow, object> value = new Dictionary<DataRow, object>();
                        value.Add(row, row[column]);
                        _dic.Add(column, value);
                    }
                }
                _rows.Add(row);
            }

            /// <summary>
            /// One counter runs across all columns and rows and is the starting point of each
            /// search. Example: two rows of a string column get "1" and "2", unless a row already
            /// holds one of those values, in which case the search moves on to the next free
            /// number.
            /// </summary>
            public void MaikeNewValues() {
                int i = 0;
                foreach (KeyValuePair<DataColumn, Dictionary<DataRow, object>> pair in _dic) {
                    foreach (KeyValuePair<DataRow, object> value in pair.Value) {
                        value.Key[pair.Key] = GetNewUniqueValue(pair, ++i);
                    }
                }
            }

            /// <summary>
            /// Writes back the values recorded by Add, which marks the rows Modified again for the
            /// next send.
            /// </summary>
            public void RestoreOldValues() {
                foreach (KeyValuePair<DataColumn, Dictionary<DataRow, object>> pair in _dic) {
                    foreach (KeyValuePair<DataRow, object> value in pair.Value) {
                        value.Key[pair.Key] = value.Value;
                    }
                }
            }

            /// <summary>
            /// Counts up from start and returns the first value that no row of the table holds and
            /// that is not one of the column's recorded original values.
            /// </summary>
            private object GetNewUniqueValue(
                KeyValuePair<DataColumn, Dictionary<DataRow, object>> entry, int start) {
                DataColumn column = entry.Key;
                string filter = "[" + column.ColumnName + "]={0}";
                SmartDataTable dt = (SmartDataTable)column.Table;
                for (int i = start; ; i++) {
                    object value = ConvertValue(column, i);
                    if (dt.GetRows(filter, new object[] { value }, true, false).Length == 0 &&
                        !entry.Value.ContainsValue(value)) {
                        return value;
                    }
                }
            }

            private object ConvertValue(DataColumn column, int value) {
                // String columns get the decimal text of the number; other columns get the boxed
                // int, which the column converts when it is assigned.
                return column.DataType == typeof(string) ? value.ToString() : (object)value;
            }
        }

        #endregion
        #endregion
    }
}
