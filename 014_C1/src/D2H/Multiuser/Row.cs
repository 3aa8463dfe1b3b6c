/*
 * Holds one table row's values together with its own state, an exclusion flag and merge
 * bookkeeping. All typed getters go through GetObject, which turns null into DBNull and hides keys
 * nullified by a relation while the database's NullifyForeignKeys is on. The getters then map
 * DBNull to 0, false or an empty string. During a merge, relations mark keys through
 * NullifyForeignKey, Prepare writes their null values into the row, and Reset or ChangesSaved
 * clear the bookkeeping.
 */
namespace C1.D2H.Multiuser
{
	using System;
	using System.Collections;
	using System.Data;

	/// <summary>
	/// Represents row of DataTable. Supports RowState (which differs from DataTable's one -
	/// all rows can be only unmodified, modified, new or deleted).
	/// Handles field's values.
	/// </summary>
	internal class Row
	{
		private Table _table;
		private int _rowNum;
		private RowState _rowState;
		private object[] _values;
		private ArrayList _skipRelations;
		private Row _clone;
		private bool _excluded;
		private ArrayList _nullifiedForeignKeys;

		internal object Data;

		internal Row(Table table, object[] values, bool newRow)
		{
			_table = table;
			// The values array is copied, so later changes to the caller's array do not reach the
			// row. The row number is the table's RowCount at this moment.
			_values = (object[])values.Clone();
			_rowNum = _table.RowCount;
			_rowState = newRow ? RowState.New : RowState.Unmodified;
		}

		internal object GetObject(string fieldName)
		{
			FieldDef fieldDef = _table.GetField(fieldName);
			return GetObject(fieldDef);
		}

		internal object GetObject(FieldDef fieldDef)
		{
			object value = _values[fieldDef.Ordinal];
			if (value == null)
				return DBNull.Value;
			// Nullified keys are only hidden here. The stored value stays until Prepare overwrites
			// it.
			if (_nullifiedForeignKeys != null && _table.ProjectDb.NullifyForeignKeys)
			{
				foreach (Relation rel in _nullifiedForeignKeys)
				{
					if (rel.ForeignKeyField == fieldDef)
						return DBNull.Value;
				}
			}
			return value;
		}

		internal int GetInteger(string fieldName)
		{
			FieldDef fieldDef = _table.GetField(fieldName);
			return GetInteger(fieldDef);
		}

		internal int GetInteger(FieldDef fieldDef)
		{
			object value = GetObject(fieldDef);
			if (value is DBNull)
				return 0;
			// A non-null value must be a boxed int; any other type throws InvalidCastException.
			return (int)value;
		}

		internal short GetShort(string fieldName)
		{
			FieldDef fieldDef = _table.GetField(fieldName);
			return GetShort(fieldDef);
		}

		internal short GetShort(FieldDef fieldDef)
		{
			object value = GetObject(fieldDef);
			if (value is DBNull)
				return 0;
			return (short)value;
		}

		internal bool GetBool(string fieldName)
		{
			FieldDef fieldDef = _table.GetField(fieldName);
			return GetBool(fieldDef);
		}

		internal bool GetBool(FieldDef fieldDef)
		{
			object value = GetObject(fieldDef);
			if (value is DBNull)
				return false;
			// Accepts a boolean or a boxed int, where any non-zero int counts as true.
			if (value.GetType() == typeof(bool))
				return (bool)value;
			int tmp = (int)value;
			return tmp != 0;
		}

		internal string GetString(string fieldName)
		{
			FieldDef fieldDef = _table.GetField(fieldName);
			return GetString(fieldDef);
		}

		internal string GetString(FieldDef fieldDef)
		{
			object value = GetObject(fieldDef);
			if (value is DBNull)
				return string.Empty;
			return (string)value;
		}

		internal void SetValue(string fieldName, object val)
		{
			FieldDef fieldDef = _table.GetField(fieldName);
			SetValue(fieldDef, val);
		}

		internal void SetValue(FieldDef fieldDef, object val)
		{
			// Writes to deleted rows are dropped. A New row stays New, and any other row becomes
			// Modified.
			if (_rowState == RowState.Deleted)
				return;
			if (_rowState != RowState.New)
				_rowState = RowState.Modified;
			_values[fieldDef.Ordinal] = val;
		}

		internal void Delete()
		{
			// A New row is not marked Deleted but excluded, and keeps its New state.
			if (_rowState == RowState.New)
			{
				_excluded = true;
				return;
			}
			_rowState = RowState.Deleted;
		}

		internal void Exclude()
		{
			_excluded = true;
		}

		internal void NullifyForeignKey(Relation rel)
		{
			if (_nullifiedForeignKeys == null)
				_nullifiedForeignKeys = new ArrayList();
			// Each relation is recorded once, even when it is nullified again.
			if (!_nullifiedForeignKeys.Contains(rel))
				_nullifiedForeignKeys.Add(rel);
		}

		/// <summary>
		/// Clears the merge bookkeeping but keeps RowState. ChangesSaved does the opposite for
		/// state and leaves SkipRelations alone.
		/// </summary>
		internal void Reset()
		{
			_excluded = false;
			_nullifiedForeignKeys = null;
			_skipRelations = null;
		}

		/// <summary>
		/// Writes each relation's NullValue through SetValue, which also marks a saved row
		/// Modified. It then drops the list so GetObject returns the written value instead of
		/// hiding it.
		/// </summary>
		internal void Prepare()
		{
			if (_nullifiedForeignKeys != null)
			{
				foreach (Relation rel in _nullifiedForeignKeys)
					SetValue(rel.ForeignKeyField, rel.NullValue);
			}
			_nullifiedForeignKeys = null;
		}

		internal void ChangesSaved()
		{
			_rowState = RowState.Unmodified;
			_excluded = false;
			_nullifiedForeignKeys = null;
		}

		internal Table Table
		{
			get { return _table; }
		}

		internal int RowNum
		{
			get { return _rowNum; }
			set { _rowNum = value; }
		}

		internal object[] Values
		{
			get { return _values; }
		}

		internal RowState RowState
		{
			get { return _rowState; }
		}

		/// <summary>
		/// Set by other code. Relation.FixupForeignKey writes corrected keys into this row, not
		/// into the original.
		/// </summary>
		internal Row Clone
		{
			get { return _clone; }
			set { _clone = value; }
		}

		internal bool Excluded
		{
			get { return _excluded; }
		}

		internal ArrayList SkipRelations
		{
			get { return _skipRelations; }
			set { _skipRelations = value; }
		}

		/// <summary>
		/// A row counts as new when its timestamp field is non-zero. This is separate from
		/// RowState.New, and a table without a timestamp field never has new rows by this test.
		/// </summary>
		internal bool IsNew
		{
			get
			{
				FieldDef fieldDef = _table.GetField("timestamp");
				if (fieldDef == null)
					return false;
				return GetInteger(fieldDef) != 0;
			}
		}
	}
}
