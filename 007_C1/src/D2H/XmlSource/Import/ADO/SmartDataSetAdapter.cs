/*
 * Loads and saves all tables of a DataSet through one SmartDataTableAdapter per table, created in
 * table order and sharing the connection set on Connection. Update makes three passes over the
 * adapters: deletions, then inserts that record the new key values of each inserted row, then
 * modifications. Between the insert and modify passes, the recorded keys are written into each
 * inserted row's primary key and into the related columns of its child rows. Constraint checks
 * stay off during that step, so rows may briefly disagree.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
namespace C1.D2H.XmlSource.Import.ADO
{
	internal class SmartDataSetAdapter
	{
	    private OleDbConnection _connection;
		private ArrayList _adapters;
	    private DataSet _dataSet;

        public SmartDataSetAdapter(DataSet dataSet)
        {
            _dataSet = dataSet;
            _adapters = new ArrayList();
            SmartDataTableAdapter adapter;
            foreach (DataTable table in dataSet.Tables)
            {
                adapter = new SmartDataTableAdapter(table);
                _adapters.Add(adapter);
            }
        }

        // Sets New Keys To ChildRows
        private static void SetChildRelations(RowRelation rowRelation, Object[] newKeys)
        {
            // For each column pair of the relation, the position of the parent column in the
            // parent table's primary key picks the value from newKeys, which is ordered like that
            // key. For example, with key (A, B) and newKeys [10, 20], parent column B is at
            // position 1, so the parent row and every child row get 20. Parent columns are
            // expected to be primary key columns.
            for (int i = rowRelation.Relation.ChildColumns.Length, j = 0; j < i; j++)
            {
                DataColumn childColumn = rowRelation.Relation.ChildColumns[j];
                DataColumn parentColumn = rowRelation.Relation.ParentColumns[j];
                int pos = Array.IndexOf(rowRelation.ParentRow.Table.PrimaryKey, parentColumn);
                rowRelation.ParentRow[parentColumn] = newKeys[pos];
                foreach (DataRow childRow in rowRelation.ChildRows)
                {
                    childRow[childColumn] = newKeys[pos];
                }
            }
        }

        /// <summary>
        /// newKeysByRow maps each inserted DataRow to an object[] of its new key values, in
        /// PrimaryKey column order.
        /// </summary>
        private static void SetNewKeysForInsertedRows(Hashtable newKeysByRow)
        {
            // Child rows are collected for every parent before any key changes. GetChildRows
            // matches on the current key values, so it would no longer find the children once a
            // parent's key had been replaced.
            ArrayList childRelations = new ArrayList();
            foreach (DataRow parentRow in newKeysByRow.Keys)
            {
                foreach (DataRelation relation in parentRow.Table.ChildRelations)
                {
                    DataRow[] childRows = parentRow.GetChildRows(relation);
                    if (childRows != null)
                    {
                        RowRelation rowRelation = new RowRelation();
                        rowRelation.ParentRow = parentRow;
                        rowRelation.ChildRows = childRows;
                        rowRelation.Relation = relation;
                        childRelations.Add(rowRelation);
                    }
                }
            }
            foreach (RowRelation rowRelation in childRelations)
            {
                object[] values = newKeysByRow[rowRelation.ParentRow] as Object[];
                SetChildRelations(rowRelation, values);
            }
            foreach (DictionaryEntry entry in newKeysByRow)
            {
                DataRow row = entry.Key as DataRow;
                object[] values = entry.Value as Object[];
                DataColumn[] primaryKey = row.Table.PrimaryKey;
                for (int i = 0; i < primaryKey.Length; i++)
                {
                    row[primaryKey[i]] = values[i];
                }
            }
        }
        
        private class RowRelation
        {
            public DataRow ParentRow;
            public DataRelation Relation;
            public DataRow[] ChildRows;
        }

	    #region properties

	    /// <summary>
	    /// Assigning the same connection again does nothing; a different one is passed on to every
	    /// table adapter.
	    /// </summary>
	    public OleDbConnection Connection
        {
            get {return _connection; }
            set
            {
                if (_connection == value)
                    return;
                _connection = value;
                foreach (SmartDataTableAdapter adapter in _adapters)
                {
                    adapter.Connection = value;
                }
            }
        }

	    public DataSet Dataset
	    {
	        get { return _dataSet;}
	    }
        #endregion

        public void Fill()
        {
            // Tables load in adapter order, so a child row may arrive before its parent. Turning
            // constraints back on checks the whole loaded set at once and throws if it is
            // inconsistent.
            _dataSet.EnforceConstraints = false;
            foreach (SmartDataTableAdapter adapter in _adapters)
            {
                adapter.Fill();
            }
            _dataSet.EnforceConstraints = true;
        }

        /// <summary>
        /// An unknown name yields a null table, which matches no adapter, so nothing is filled.
        /// </summary>
        public void FillTable(String tableName)
        {
            DataTable table = _dataSet.Tables[tableName];
            foreach (SmartDataTableAdapter adapter in _adapters)
            {
                if(adapter.Table == table)
                {
                    adapter.Fill();
                    break;
                }
            }    
        }

	    /// <summary>
	    /// The order matters. Modified rows are saved last, after inserted parents have had their
	    /// new keys copied into their children.
	    /// </summary>
	    public void Update()
	    {
	        foreach (SmartDataTableAdapter adapter in _adapters)
	        {
	            adapter.UpdateDeleted();
	        }
	        Hashtable newKeysByRow = new Hashtable();
	        _dataSet.EnforceConstraints = false;
	        foreach (SmartDataTableAdapter adapter in _adapters)
	        {
	            adapter.InsertNewWithoutRelations(newKeysByRow);
	        }
	        SetNewKeysForInsertedRows(newKeysByRow);
	        newKeysByRow.Clear();
	        _dataSet.EnforceConstraints = true;
	        foreach (SmartDataTableAdapter adapter in _adapters)
	        {
	            adapter.UpdateModified();
	        }
	    }
	}
}
